namespace TortaVel
{
    /// <summary>
    /// RightExportItems (mime) and SaveData (Mail) declare a field of this type and use nothing of
    /// it; no member is used.
    /// </summary>
    public class Mime
    {
    }
}

namespace TortaVel
{
    /// <summary>
    /// Form1 creates one and calls nothing on it; no member is used.
    /// </summary>
    public class MsgConverter
    {
    }
}

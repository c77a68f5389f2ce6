namespace TortaVel
{
    /// <summary>
    /// One row of SaveData's export choices: whether it is ticked, its name and its description.
    /// </summary>
    public class ExportDataOption
    {
        public bool exportcheck { get; set; }
        public string ExportOption { get; set; }
        public string ExportDesc { get; set; }
    }
}

namespace TortaVel
{
    /// <summary>
    /// One attribute of an archive element, such as an attachment's OPFAttachmentName.
    /// </summary>
    public class NodeAttibute
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}

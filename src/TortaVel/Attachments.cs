using System.Collections.Generic;

namespace TortaVel
{
    /// <summary>
    /// One attachment of a mail: the attributes of its element as name/value pairs, and FullPath,
    /// the zip path of the attachment's file.
    /// </summary>
    public class Attachments
    {
        public List<NodeAttibute> Attachment { get; set; }
        public string FullPath { get; set; }
    }
}

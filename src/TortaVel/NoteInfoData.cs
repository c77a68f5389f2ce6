/*
 * Holds one note's text fields as plain strings, each read and written unchanged through its
 * property with no checks or conversion.
 */
namespace TortaVel
{
    public class NoteInfoData
    {
        /// <summary>
        /// Every field starts as an empty string, so reading a property before it is set returns
        /// empty text rather than null.
        /// </summary>
        private string creationDate = "";
        private string modDate = "";
        private string text = "";
        private string title = "";

        public string OPFNoteCopyCreationDate
        {
            get { return this.creationDate; }
            set { this.creationDate = value; }
        }

        public string OPFNoteCopyModDate
        {
            get { return this.modDate; }
            set { this.modDate = value; }
        }

        public string OPFNoteCopyText
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public string OPFNoteCopyTitle
        {

            get { return this.title; }
            set { this.title = value; }
        }
    }
}

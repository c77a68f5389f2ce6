// Stand-in for OutlookStyleControls.OutlookBarButton (a button of the Outlook-style navigation bar): its caption.
namespace OutlookStyleControls
{
    public class OutlookBarButton
    {
        public OutlookBarButton(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}

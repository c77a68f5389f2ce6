// Stand-in for BrightIdeasSoftware.ImageGetterDelegate (ObjectListView library):
// returns the image of a cell for a row object, as an image key (string) or an image index (int).
namespace BrightIdeasSoftware
{
    public delegate object ImageGetterDelegate(object rowObject);
}

// Stand-in for Welbelix.ImageGetterDelegate (ObjectListView library, also called Paravit in the sources):
// returns the image of a cell for a row object, as an image key (string) or an image index (int).
namespace Welbelix
{
    public delegate object ImageGetterDelegate(object rowObject);
}

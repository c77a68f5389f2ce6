// Stand-in for Welbelix.FastObjectListView (ObjectListView library, also called Paravit in the sources).
// The real one is a virtual list; here it is an ObjectListView whose rows are ordinary items.
namespace Welbelix
{
    public class FastObjectListView : ObjectListView
    {
    }
}

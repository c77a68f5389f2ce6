// Stand-in for BrightIdeasSoftware.FastObjectListView (ObjectListView library).
// The real one is a virtual list; here it is an ObjectListView whose rows are ordinary items.
namespace BrightIdeasSoftware
{
    public class FastObjectListView : ObjectListView
    {
    }
}

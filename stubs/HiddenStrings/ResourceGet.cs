// Stand-in for TortaVel.ResourceGet.Get, the product's lookup of its hidden string table (not available):
// looks up nothing and returns a placeholder made from the id, such as "[41]".
namespace TortaVel
{
    public static class ResourceGet
    {
        public static string Get(int id)
        {
            return "[" + id + "]";
        }
    }
}

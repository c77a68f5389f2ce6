// Stand-in for TortaVel.EncodedStrings.Decode, the product's decoder of its hidden string table (not available):
// decodes nothing and returns a placeholder made from the id, such as "[4400]".
namespace TortaVel
{
    public static class EncodedStrings
    {
        public static string Decode(int id)
        {
            return "[" + id + "]";
        }
    }
}

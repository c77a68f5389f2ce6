// Stand-in for Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX, the obfuscator's decoder of the hidden string table
// (not available): decodes nothing and returns a placeholder made from the id, such as "[948]".
namespace Cve6rF1y4fA4YJjOa5
{
    public static class UlrMn7P5x68jdRjSiq
    {
        public static string HkUgpETMHX(int id)
        {
            return "[" + id + "]";
        }
    }
}

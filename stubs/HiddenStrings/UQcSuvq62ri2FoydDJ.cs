// Stand-in for y4xouGGBGdlydF3wSo.UQcSuvq62ri2FoydDJ.HFL1uRSzgyTas, the obfuscator's start-up call (not available):
// does nothing.
namespace y4xouGGBGdlydF3wSo
{
    public static class UQcSuvq62ri2FoydDJ
    {
        public static void HFL1uRSzgyTas()
        {
        }
    }
}

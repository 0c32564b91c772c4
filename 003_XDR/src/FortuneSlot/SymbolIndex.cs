/*
 * Fixes the integer codes for slot reel symbols, win-effect tiers and win categories as int
 * constants, so they compare directly against numbers.
 */
using UnityEngine;

namespace FortuneSlot
{
    public static class SymbolIndex
    {
        public const int TripleChip = 0;
        public const int DoubleChip = 1;
        public const int Carat100k = 2;
        public const int Carat50k = 3;
        public const int Carat10k = 4;
        public const int SingleChip = 5;
        public const int JackPot = 6;
        public const int Wild = 7;
        public const int Seven = 8;
        public const int Bell = 9;
        public const int Bar = 10;
        public const int Cherry = 11;
        public const int LongE = 12;
        public const int ShortE = 13;
    }

    public static class WinEffectType
    {
        public const int JackPot = 0;
        public const int MegaWin = 1;
        public const int BigWin = 2;
    }

    /// <summary>
    /// WinType has its own numbering: Wild is 1 here but 7 in SymbolIndex, and NoWin is 6.
    /// </summary>
    public static class WinType
    {
        public const int JackPot = 0;
        public const int Wild = 1;
        public const int Seven = 2;
        public const int Bell = 3;
        public const int Bar = 4;
        public const int Cherry = 5;
        public const int NoWin = 6;
    }
}

/*
 * Holds a temporary group name and two red tones: a lighter one for edges and a stronger one for
 * diagonals.
 */
using Rhino;
using System.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_CSS_Defaults
    {
        public const string TempGroupName = "FENSABEX_CSS_TEMP";

        public static readonly Color EdgeColor =
            Color.FromArgb(255, 120, 120);

        public static readonly Color DiagColor =
            Color.FromArgb(255, 60, 60);
    }
}

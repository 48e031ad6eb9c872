/*
 * Declares light-theme color tokens, opaque white background and opaque black text, with the same
 * values as FENSABEX_DIMSET_Tokens.
 */
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.FileIO;
using Rhino.PlugIns;
using Rhino.UI;

namespace VELBEREX
{
    public static class FENSABEX_DIMSTY_Tokens
    {
        // Cores tokenizadas para tema claro.
        public static readonly Eto.Drawing.Color DialogBg = Eto.Drawing.Color.FromArgb(255, 255, 255, 255);
        public static readonly Eto.Drawing.Color TextColor = Eto.Drawing.Color.FromArgb(0, 0, 0, 255);
    }
}

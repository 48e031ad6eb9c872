// Stand-in for RhinoCommon's DimensionStyle, Font and text alignments (not the real library). There is no font
// system: the installed fonts are a fixed few families, and nothing measures glyphs.
using System;
using System.Linq;

namespace Rhino.DocObjects
{
    public enum TextHorizontalAlignment { Left = 0, Center = 1, Right = 2 }
    public enum TextVerticalAlignment { Top = 0, Middle = 3, Bottom = 5 }

    public class Font
    {
        static readonly string[] families = { "Arial", "Courier New", "Segoe UI", "Times New Roman" };

        Font(string name) { QuartetName = name; }

        public string QuartetName { get; }
        public string LogfontName => QuartetName;

        public static Font[] InstalledFonts() => families.Select(f => new Font(f)).ToArray();

        public static Font FromQuartetProperties(string quartetName, bool bold, bool italic)
        {
            var family = families.FirstOrDefault(f => string.Equals(f, quartetName, StringComparison.OrdinalIgnoreCase));
            return family == null ? null : new Font(family);
        }

        internal static Font Default => new Font(families[0]);
    }

    public class DimensionStyle
    {
        public enum MaskType { BackgroundColor = 0, MaskColor = 1 }
        public enum MaskFrame { NoFrame = 0 }

        public string Name { get; set; } = "";
        public int Index { get; internal set; } = -1;
        public Guid Id { get; internal set; } = Guid.NewGuid();
        public bool IsDeleted { get; internal set; }
        public double DimensionScale { get; set; } = 1.0;
        public double TextHeight { get; set; } = 1.0;
        public double ArrowLength { get; set; } = 1.0;
        public Font Font { get; set; } = Font.Default;

        internal DimensionStyle Copy() => (DimensionStyle)MemberwiseClone();
    }
}

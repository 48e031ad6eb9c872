// Stand-in for Eto.Drawing's Graphics, pens, brushes, fonts and images (not the real library): draw calls draw nothing.
using System;
using System.Collections.Generic;

namespace Eto.Drawing
{
    public enum FontStyle { None = 0, Bold = 1 }
    public enum FontDecoration { None = 0 }
    public enum SystemFont { Bold = 1 }

    public class FontFamily
    {
        public FontFamily(string name) { Name = name; }
        public string Name { get; }
    }

    public static class FontFamilies
    {
        public static FontFamily Sans { get; } = new FontFamily("Sans");
    }

    public class Font : IDisposable
    {
        public Font(FontFamily family, float size, FontStyle style = FontStyle.None, FontDecoration decoration = FontDecoration.None) { Size = size; }
        public Font(string family, float size, FontStyle style = FontStyle.None, FontDecoration decoration = FontDecoration.None) { Size = size; }
        public Font(SystemFont systemFont, float? size = null) { Size = size ?? 9f; }
        public float Size { get; }
        public void Dispose() { }
    }

    public static class Fonts
    {
        public static Font Sans(float size, FontStyle style = FontStyle.None, FontDecoration decoration = FontDecoration.None) => new Font(FontFamilies.Sans, size, style, decoration);
        public static IEnumerable<FontFamily> AvailableFontFamilies { get; } = new[] { FontFamilies.Sans };
    }

    public static class SystemFonts
    {
        public static Font Bold(float? size = null) => new Font(SystemFont.Bold, size);
    }

    public class DashStyle
    {
        public DashStyle(float offset, float[] dashes) { }
    }

    public class Pen : IDisposable
    {
        public Pen(Color color, float thickness = 1f) { }
        public DashStyle DashStyle { get; set; }
        public void Dispose() { }
    }

    public interface IMatrix { }

    public static class Matrix
    {
        class Affine : IMatrix { }
        public static IMatrix Create(float xx, float yx, float xy, float yy, float x0, float y0) => new Affine();
    }

    public abstract class Image { }
    public class Bitmap : Image { }

    /// <summary>Text is measured with fixed metrics: each character 0.6 × the font size wide, each line 1.2 × high.</summary>
    public class Graphics
    {
        public SizeF MeasureString(Font font, string text)
        {
            var lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (var l in lines) longest = Math.Max(longest, l.Length);
            return new SizeF(longest * font.Size * 0.6f, lines.Length * font.Size * 1.2f);
        }

        public void DrawLine(Pen pen, PointF start, PointF end) { }
        public void DrawRectangle(Pen pen, RectangleF rectangle) { }
        public void DrawRectangle(Color color, RectangleF rectangle) { }
        public void DrawRectangle(Color color, float x, float y, float width, float height) { }
        public void FillRectangle(Color color, RectangleF rectangle) { }
        public void FillRectangle(Color color, float x, float y, float width, float height) { }
        public void DrawEllipse(Pen pen, float x, float y, float width, float height) { }
        public void FillEllipse(Color color, float x, float y, float width, float height) { }
        public void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) { }
        public void DrawText(Font font, Color color, float x, float y, string text) { }
        public void DrawText(Font font, Color color, PointF location, string text) { }
        public void SetClip(RectangleF rectangle) { }
        public void SaveTransform() { }
        public void RestoreTransform() { }
        public void TranslateTransform(float offsetX, float offsetY) { }
        public void ScaleTransform(float scaleX, float scaleY) { }
        public void MultiplyTransform(IMatrix matrix) { }
    }
}

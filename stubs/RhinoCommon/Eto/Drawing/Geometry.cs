// Stand-in for Eto.Drawing's sizes, points, rectangles and Padding (not the real library).
namespace Eto.Drawing
{
    public struct Size
    {
        public int Width, Height;
        public Size(int width, int height) { Width = width; Height = height; }
    }

    public struct SizeF
    {
        public float Width, Height;
        public SizeF(float width, float height) { Width = width; Height = height; }
    }

    public struct Point
    {
        public int X, Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public struct PointF
    {
        public float X, Y;
        public PointF(float x, float y) { X = x; Y = y; }
    }

    public struct RectangleF
    {
        public float X, Y, Width, Height;
        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Padding
    {
        public int Left, Top, Right, Bottom;
        public Padding(int all) { Left = Top = Right = Bottom = all; }
        public Padding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public static implicit operator Padding(int all) => new Padding(all);
    }
}

// Stand-in for Eto.Drawing's Size and Padding (not the real library).
namespace Eto.Drawing
{
    public struct Size
    {
        public int Width, Height;
        public Size(int width, int height) { Width = width; Height = height; }
        public static Size Empty => new Size(0, 0);
    }

    public struct Padding
    {
        public int Left, Top, Right, Bottom;
        public Padding(int all) { Left = Top = Right = Bottom = all; }
        public Padding(int horizontal, int vertical) { Left = Right = horizontal; Top = Bottom = vertical; }
        public Padding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public static implicit operator Padding(int all) => new Padding(all);
    }
}

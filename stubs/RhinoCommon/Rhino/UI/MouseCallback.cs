// Stand-in for Rhino.UI's MouseCallback (not the real library): the stand-in command line has no mouse, so an enabled
// callback is never called.
using System.Drawing;
using Rhino.Display;

namespace Rhino.UI
{
    public abstract class MouseCallback
    {
        public bool Enabled { get; set; }
        protected virtual void OnMouseMove(MouseCallbackEventArgs e) { }
    }

    public class MouseCallbackEventArgs
    {
        public RhinoView View { get; }
        public Point ViewportPoint { get; }
    }
}

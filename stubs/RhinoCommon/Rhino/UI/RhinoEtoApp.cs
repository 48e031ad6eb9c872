// Stand-in for Rhino.UI's RhinoEtoApp (not the real library): Rhino's main window, never shown.
namespace Rhino.UI
{
    public static class RhinoEtoApp
    {
        public static Eto.Forms.Window MainWindow { get; } = new Eto.Forms.Form { Title = "Rhino" };
    }
}

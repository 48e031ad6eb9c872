// Stand-in for RhinoCommon's Rhino.Render.ChangeQueue namespace (not the real library): a caller imports it; no renderer here.
namespace Rhino.Render.ChangeQueue
{
    public abstract class ChangeQueue { }
}

// Stand-in for RhinoCommon's ViewTable (not the real library): no renderer, so a redraw draws nothing.
namespace Rhino.DocObjects.Tables
{
    public class ViewTable
    {
        internal ViewTable(RhinoDoc doc) { Document = doc; }
        public RhinoDoc Document { get; }
        public void Redraw() { }
    }
}

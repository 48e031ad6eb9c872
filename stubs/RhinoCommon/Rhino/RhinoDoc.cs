// Stand-in for RhinoCommon's RhinoDoc (not the real library): a document whose tables hold what is added.
using Rhino.DocObjects.Tables;

namespace Rhino
{
    public class RhinoDoc
    {
        internal RhinoDoc()
        {
            Layers = new LayerTable(this);
            Objects = new ObjectTable(this);
            Views = new ViewTable(this);
        }

        public static RhinoDoc ActiveDoc { get; set; }

        public LayerTable Layers { get; }
        public ObjectTable Objects { get; }
        public ViewTable Views { get; }
    }
}

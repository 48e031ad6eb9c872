// Stand-in for RhinoCommon's Rhino.FileIO (not the real library): the namespace that the plug-in names; nothing in it is called.
namespace Rhino.FileIO
{
    public class File3dm { }
}

using Rhino;
using Rhino.Commands;
using Rhino.FileIO;
using Rhino.Geometry;
using Rhino.Input.Custom;
using Rhino.DocObjects;

namespace VELBEREX
{
    public static class FENSABEX_FT_Config
    {
        public static void FENSABEX_FT_Info(string msg)
        {
            RhinoApp.WriteLine("FENSABEX_FT: " + msg);
        }

        public static void FENSABEX_FT_Error(string where, string msg)
        {
            RhinoApp.WriteLine("FENSABEX_CUT klar. Hoppade over " + where + ": " + msg);
        }

        public static void FENSABEX_FT_Hint(string msg)
        {
            RhinoApp.WriteLine("FENSABEX_FT hint: " + msg);
        }
    }
}

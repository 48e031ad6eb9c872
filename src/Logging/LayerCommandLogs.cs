using Rhino;
using ql;

namespace VELBEREX.Logging
{
    internal static class OlaLog
    {
        public static void Info(string o) { }

        public static void Warn(string o)
        {
            RhinoApp.WriteLine(sc.ol() + o);
        }

        public static void Debug(string o)
        {
        }

        public static void Error(string o, string p)
        {
            RhinoApp.WriteLine(sc.B() + o + sc.b() + p);
        }

        public static void Hint(string o)
        {
            RhinoApp.WriteLine(sc.oM() + o);
        }
    }

    internal static class LayerLog
    {
        public static void Info(string o)
        {
        }

        public static void Warn(string o)
        {
            RhinoApp.WriteLine(sc.oI() + o);
        }

        public static void Notice(string o)
        {
            RhinoApp.WriteLine(sc.oI() + o);
        }

        public static void Debug(string o)
        {
        }

        public static void Error(string o, string p)
        {
            RhinoApp.WriteLine(sc.B() + o + sc.b() + p);
        }

        public static void Hint(string o)
        {
            RhinoApp.WriteLine(sc.oi() + o);
        }
    }

    internal static class SlaLog
    {
        public static void Info(string o) { }

        public static void Warn(string o)
        {
            RhinoApp.WriteLine(sc.op() + o);
        }

        public static void Debug(string o)
        {
        }

        public static void Error(string o, string p)
        {
            RhinoApp.WriteLine(sc.B() + o + sc.b() + p);
        }

        public static void Hint(string o)
        {
            RhinoApp.WriteLine(sc.oQ() + o);
        }
    }

    internal static class OnLog
    {
        public static void Info(string o) { }

        public static void Error(string o, string p)
        {
            RhinoApp.WriteLine(sc.B() + o + sc.b() + p);
        }

        public static void Warn(string o)
        {
            RhinoApp.WriteLine(sc.oN() + o);
        }
    }

    internal static class UlaLog
    {
        public static void Info(string o)
        {
            RhinoApp.WriteLine(sc.os() + o);
        }

        public static void Success(string o) { }

        public static void Error(string o, string p)
        {
            RhinoApp.WriteLine(sc.B() + o + sc.b() + p);
        }

        public static void Hint(string o)
        {
            RhinoApp.WriteLine(sc.oT() + o);
        }
    }
}

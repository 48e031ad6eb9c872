using Rhino;

namespace VELBEREX
{
  // Build-system command editor — central error/hint log helpers.
  //   Error → RhinoApp.WriteLine("⚠ FENSABEX_BM_<where> | <msg>")
  //   Hint / Alias → RhinoApp.WriteLine (no error prefix)
  public static class FENSABEX_BM_Config
  {
    public static void Error(string @where, string msg)
    {
      RhinoApp.WriteLine("⚠ FENSABEX_BM_" + where + " | " + msg);
    }

    public static void Hint(string msg)
    {
      RhinoApp.WriteLine("ℹ " + msg);
    }

    public static void Alias(string msg)
    {
      RhinoApp.WriteLine("✔ " + msg);
    }
  }
}

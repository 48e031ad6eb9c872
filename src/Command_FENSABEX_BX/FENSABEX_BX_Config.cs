/*
 * Writes hint and error messages to the Rhino command line, each after a different prefix string
 * taken from ql.sc.
 */
namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_BX 的轻量配置与日志工具
    /// </summary>
    public static class FENSABEX_BX_Config
    {
        public static void Log(string msg)
        {
        }

        public static void Hint(string msg)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.a() + msg);
        }

        public static void Error(string msg)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.cg() + msg);
        }
    }
}

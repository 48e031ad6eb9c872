using Rhino;
using System;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    public static class FENSABEX_LOCK_Config
    {
        public const string ERROR_LAYER  = "0-FENSABEX-ERROR";

        public static void Info(string msg)
        {
            RhinoApp.WriteLine(ql.sc.A() + msg);
        }

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.a() + msg);
        }

        public static void MarkError(Rhino.RhinoDoc rdoc, Exception ex)
        {
            if (rdoc == null) return;
            try
            {
                // 錯誤圖層使用單一固定名稱
                if (rdoc.Layers.FindByFullPath(ql.sc.Hw(), -1) < 0)
                {
                    rdoc.Layers.Add(new Rhino.DocObjects.Layer
                    {
                        Name  = ql.sc.Hw(),
                        Color = System.Drawing.Color.Red
                    });
                }
            }
            catch { }
        }
    }
}

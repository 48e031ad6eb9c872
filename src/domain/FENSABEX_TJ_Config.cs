using Rhino;

namespace VELBEREX;

// ============================================================
// 접두 공통 출력 헬퍼
// ============================================================
public static class FENSABEX_TJ_Config
{
    public static void Hint(string msg)  => RhinoApp.WriteLine(ql.sc.a() + msg);
    public static void Error(string msg) => RhinoApp.WriteLine(ql.sc.B() + msg);
}

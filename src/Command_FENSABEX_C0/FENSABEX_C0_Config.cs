using Rhino;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_C0 配置文件 - 日志与提示输出
    /// 
    /// 功能概述：
    /// - 处理选中的块实例及其嵌套子块中所有物体的颜色与图层
    /// - 支持递归处理嵌套块实例
    /// - 防止无限递归（检测循环引用）
    /// 
    /// 使用方法：
    /// 1. 运行命令 FENSABEX_C0
    /// 2. 选择要处理的块实例（支持多选）
    /// 3. 选择处理模式
    /// </summary>
    public static class FENSABEX_C0_Config
    {
        public static void Log(string msg)
        {
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.a() + msg);
        }

        public static void Error(string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + msg);
        }
    }
}

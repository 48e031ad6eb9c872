namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_CIB 配置文件 - 替换块实例命令
    /// 将选中的块实例替换成另一个块定义
    /// </summary>
    public static class FENSABEX_CIB_Config
    {
        public const double FENSABEX_CIB_VAR1 = 0.5;

        public const string FENSABEX_CIB_VAR2 = "0-FENSABEX-CIB-CHECK";

        public const int FENSABEX_CIB_VAR3 = 1;

        /// <summary>
        /// 日志输出（默认不输出）
        /// </summary>
        public static void Log(string msg)
        {
        }
    }
}

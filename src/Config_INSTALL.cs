namespace VELBEREX
{
    public static class Config_INSTALL
    {
        public const string TAG = "VELBEREX";
        public const string REPORT_COMMAND = "SystemInfo";
        public const string BLOCK_WAREHOUSE = "C:\\VELBEREX\\Blocks";
    }
}

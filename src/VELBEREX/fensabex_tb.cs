/*
 * Process-wide mutable scale value, starting at 1.1, held in a static field.
 */
namespace VELBEREX
{
    public static class FENSABEX_TB_Session
    {
        public static double Scale = 1.1;
    }
}

/*
 * Carries the main dialog's choice: either OpenChild with a child command name, or Cancel. The
 * setters are private, so code outside the class builds results only through MakeChild and
 * MakeCancel. ChildCommand is therefore null in a Cancel result.
 */
namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_MODIFY が受け取る概観ダイアログの戻り値。
    /// </summary>
    public sealed class FENSABEX_EM_MainResult
    {
        public FENSABEX_EM_MainAction Action { get; private set; }

        /// <summary>
        /// Action=OpenChild の時のみ有効。起動する子コマンド名。
        /// </summary>
        public string ChildCommand { get; private set; }

        public static FENSABEX_EM_MainResult MakeChild(string cmd)
        {
            return new FENSABEX_EM_MainResult
            {
                Action = FENSABEX_EM_MainAction.OpenChild,
                ChildCommand = cmd
            };
        }

        public static FENSABEX_EM_MainResult MakeCancel()
        {
            return new FENSABEX_EM_MainResult { Action = FENSABEX_EM_MainAction.Cancel };
        }
    }
}

/*
 * Carries the outcome of the main dialog: either a cancel, or a request to open a child identified
 * by its full name.
 */
namespace VELBEREX
{
    public class FENSABEX_LAYER_MainResult
    {
        public FENSABEX_LAYER_MainAction Action;

        public string SelectedChildFullName;

        /// <summary>
        /// SelectedChildFullName stays null here; only MakeChild fills it.
        /// </summary>
        public static FENSABEX_LAYER_MainResult MakeCancel()
        {
            return new FENSABEX_LAYER_MainResult
            {
                Action = FENSABEX_LAYER_MainAction.Cancel
            };
        }

        public static FENSABEX_LAYER_MainResult MakeChild(string fullName)
        {
            return new FENSABEX_LAYER_MainResult
            {
                Action = FENSABEX_LAYER_MainAction.OpenChild,
                SelectedChildFullName = fullName
            };
        }
    }
}

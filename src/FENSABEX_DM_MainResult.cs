using System;

namespace VELBEREX
{
    public sealed class FENSABEX_DM_MainResult
    {
        public FENSABEX_DM_MainAction Action { get; private set; }
        
        public string ChildCommand { get; private set; }
        
        public static FENSABEX_DM_MainResult MakeChild(string cmd)
		{
			return new()
            {
                Action = FENSABEX_DM_MainAction.OpenChild,
                ChildCommand = cmd
            };
        }

        public static FENSABEX_DM_MainResult MakeCancel()
		{
			return new()
            {
                Action = FENSABEX_DM_MainAction.Cancel
            };
		}
    }
}

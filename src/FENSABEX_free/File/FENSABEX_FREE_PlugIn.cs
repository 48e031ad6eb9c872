/*
 * Registers the plug-in with Rhino and keeps the instance Rhino creates in a static property. It
 * prints a line on load, and a failure while loading is reported in a dialog with its message.
 */
using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;
using System;

namespace VELBEREX
{
    public class FENSABEX_FREE_PlugIn : PlugIn
    {
        public FENSABEX_FREE_PlugIn()
        {
            Instance = this;
        }

        public static FENSABEX_FREE_PlugIn Instance { get; private set; }

        protected override LoadReturnCode OnLoad(ref string errorMessage)
        {
            try
            {
                RhinoApp.WriteLine("FENSABEX_FREE: loaded.");
                return LoadReturnCode.Success;
            }
            catch (Exception ex)
            {
                errorMessage = "FENSABEX_FREE 로드 오류: " + ex.Message + ".";
                return LoadReturnCode.ErrorShowDialog;
            }
        }
    }
}

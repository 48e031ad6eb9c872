// Stand-in for RhinoCommon's Rhino.PlugIns (not the real library).
namespace Rhino.PlugIns
{
    public enum LoadReturnCode { Success = 1, ErrorShowDialog = 0 }

    public abstract class PlugIn
    {
        protected virtual LoadReturnCode OnLoad(ref string errorMessage) => LoadReturnCode.Success;

        /// <summary>What Rhino calls when it loads the plug-in.</summary>
        internal LoadReturnCode Load(ref string errorMessage) => OnLoad(ref errorMessage);
    }
}

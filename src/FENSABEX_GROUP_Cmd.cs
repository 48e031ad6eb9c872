/*
 * Defines three Rhino commands that each wrap their work in a try/catch and, on any exception,
 * report the message through FENSABEX_GROUP_Config.Error, call MarkError on the document and
 * return Result.Failure. FENSABEX_GROUP opens a modal dialog, FENSABEX_MAKE_GROUP calls
 * FENSABEX_GROUP_Core.MakeGroup directly, and FENSABEX_UNGROUP asks for an integer first and then
 * sends the work to either a partial or a full ungroup in FENSABEX_GROUP_Core.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_GROUP Rhino 指令 — 開啟聯組工具對話框。
    /// </summary>
    public class FENSABEX_GROUP_Cmd : Command
    {
        /// <summary>
        /// EnglishName is the command name Rhino registers and the user types at the command line.
        /// </summary>
        public override string EnglishName => "FENSABEX_GROUP";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The using block disposes the dialog once ShowModal returns, and ShowModal blocks
                // until the dialog closes, with Rhino's main window as its owner.
                using (var dlg = new FENSABEX_GROUP_Dialog(doc))
                {
                    dlg.ShowModal(RhinoEtoApp.MainWindow);
                }
                // Success is returned however the dialog was closed, since the dialog's outcome is
                // never read here.
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("FENSABEX_GROUP", ex.Message);
                // Only this command adds a hint after the error line.
                FENSABEX_GROUP_Config.Hint("可能是載入環境/Rhino unavailable，先在 Log 按鈕看 RhinoCommon traceback");
                FENSABEX_GROUP_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }

    /// <summary>
    /// FENSABEX_MAKE_GROUP Rhino 指令 — 快速聯組（無對話框）。
    /// </summary>
    public class FENSABEX_MAKE_GROUP_Cmd : Command
    {
        public override string EnglishName => "FENSABEX_MAKE_GROUP";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The core result is passed straight through, so a Cancel or Failure from
                // MakeGroup reaches Rhino unchanged.
                return FENSABEX_GROUP_Core.MakeGroup(doc);
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("FENSABEX_MAKE_GROUP", ex.Message);
                FENSABEX_GROUP_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }

    /// <summary>
    /// FENSABEX_UNGROUP Rhino 指令 — 同一個指令兼敬「聯組命令 / 所有聯組」。
    /// </summary>
    public class FENSABEX_UNGROUP_Cmd : Command
    {
        public override string EnglishName => "FENSABEX_UNGROUP";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var go = new GetInteger();
                go.SetCommandPrompt("選散聯模式（1=部分散組 2=全部散組）");
                // Passing false makes both limits inclusive, so the prompt accepts exactly 1 or 2.
                go.SetLowerLimit(1, false);
                go.SetUpperLimit(2, false);
                var res = go.Get();
                // Any result other than a typed number, such as Escape, counts as a cancel and
                // changes nothing.
                if (res != GetResult.Number)
                {
                    FENSABEX_GROUP_Config.Info("已取消");
                    return Result.Cancel;
                }
                int sel = go.Number();
                switch (sel)
                {
                    case 1:  return FENSABEX_GROUP_Core.UngroupPartial(doc);
                    case 2:  return FENSABEX_GROUP_Core.UngroupAll(doc);
                    // Reports any value outside the two handled options as a failure instead of
                    // returning silently.
                    default:
                        FENSABEX_GROUP_Config.Error("FENSABEX_UNGROUP", "不認識的選項 " + sel.ToString());
                        return Result.Failure;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("FENSABEX_UNGROUP", ex.Message);
                FENSABEX_GROUP_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }
}

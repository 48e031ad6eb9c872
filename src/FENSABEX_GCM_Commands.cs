/*
 * Three Rhino commands share the singleton FENSABEX_GCM_Session.Instance. FENSABEX_GCM_Cmd opens
 * FENSABEX_GCM_SubDialog modally over the Rhino main window. FENSABEX_GC_Cmd and FENSABEX_GM_Cmd
 * skip the dialog and call FENSABEX_GCM_Logic.Execute directly, with true and false respectively.
 * Any exception is reported through FENSABEX_GCM_Config.Error, and the command returns Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// 指令 1：编组基座体（对话框）
    /// 指令 2：GC —— 概念编组（无对话框）
    /// 指令 3：GM —— 元素编组（无对话框）
    /// </summary>
    public class FENSABEX_GCM_Cmd : Command
    {
        public override string EnglishName { get { return ql.sc.HV(); } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The dialog's own result is ignored, so the command returns Success whether the
                // user grouped or cancelled; the using block disposes the dialog once ShowModal
                // returns.
                using (var dlg = new FENSABEX_GCM_SubDialog(FENSABEX_GCM_Session.Instance, doc))
                {
                    dlg.ShowModal(RhinoEtoApp.MainWindow);
                }
                return Result.Success;
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(EnglishName, ex.Message); FENSABEX_GCM_Config.Hint(ql.sc.Hv()); return Result.Failure; }
        }
    }

    public class FENSABEX_GC_Cmd : Command
    {
        public override string EnglishName { get { return ql.sc.Hd(); } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                bool ok = FENSABEX_GCM_Logic.Execute(FENSABEX_GCM_Session.Instance, true);
                // A false from Execute is reported to Rhino as Cancel rather than Failure; only
                // exceptions produce Failure.
                return ok ? Result.Success : Result.Cancel;
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.Hd(), ex.Message); return Result.Failure; }
        }
    }

    public class FENSABEX_GM_Cmd : Command
    {
        public override string EnglishName { get { return ql.sc.He(); } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                bool ok = FENSABEX_GCM_Logic.Execute(FENSABEX_GCM_Session.Instance, false);
                return ok ? Result.Success : Result.Cancel;
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.He(), ex.Message); return Result.Failure; }
        }
    }
}

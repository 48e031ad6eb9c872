/*
 * Registers a Rhino command whose run checks for an active document and then hands the work to
 * FENSABEX_TANGENT_Logic.Execute, returning that result. When no document is active, or when any
 * exception escapes, it writes two console lines and returns Failure.
 */
using Rhino;
using Rhino.Commands;
using System;

namespace VELBEREX
{
    public class FENSABEX_TANGENT : Command
    {
        public override string EnglishName
        {
            get { return ql.sc.JA(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The check reads RhinoDoc.ActiveDoc, not the doc argument passed in.
                if (RhinoDoc.ActiveDoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                    RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
                    return Result.Failure;
                }
                return FENSABEX_TANGENT_Logic.Execute();
            }
            catch (Exception ex)
            {
                // The exception message is appended so the console shows what ended the run.
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
                RhinoApp.WriteLine(ql.sc.lD());
                return Result.Failure;
            }
        }
    }
}

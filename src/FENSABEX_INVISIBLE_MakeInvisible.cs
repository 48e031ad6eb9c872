/*
 * Rhino command that hands the document straight to FENSABEX_INVISIBLE_Core.MakeInvisible and
 * returns that result unchanged. If the call throws, the error goes to FENSABEX_INVISIBLE_Config
 * and MarkError, and the command returns Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public class FENSABEX_MAKE_INVISIBLE_Cmd : Command
    {
        public override string EnglishName
        {
            get { return ql.sc.hr(); }
        }

        protected override Rhino.Commands.Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                return FENSABEX_INVISIBLE_Core.MakeInvisible(doc);
            }
            catch (Exception exception)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.hr(), exception.Message);
                FENSABEX_INVISIBLE_Config.MarkError(doc, exception);
                return Rhino.Commands.Result.Failure;
            }
        }
    }
}

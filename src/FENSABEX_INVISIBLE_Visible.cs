/*
 * Rhino command that asks on the command line for 1 or 2 and routes the choice to
 * FENSABEX_INVISIBLE_Core. A choice of 1 runs VisiblePartial and 2 runs VisibleAll, and that
 * call's result is returned. Any non-number input returns Cancel, and exceptions are reported and
 * turned into Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public class FENSABEX_VISIBLE_Cmd : Command
    {
        public override string EnglishName
        {
            get { return ql.sc.IF(); }
        }

        protected override Rhino.Commands.Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                GetInteger gi = new GetInteger();
                gi.SetCommandPrompt(ql.sc.hQ());
                // Passing false makes both limits inclusive, so GetInteger accepts only 1 and 2.
                gi.SetLowerLimit(1, false);
                gi.SetUpperLimit(2, false);

                // Escape, an empty entry or any option result all count as a cancel here, not as
                // an error.
                if (gi.Get() != GetResult.Number)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hq());
                    return Rhino.Commands.Result.Cancel;
                }

                int option = gi.Number();
                switch (option)
                {
                    case 1:
                        return FENSABEX_INVISIBLE_Core.VisiblePartial(doc);
                    case 2:
                        return FENSABEX_INVISIBLE_Core.VisibleAll(doc);
                    // Handles any value outside 1 and 2 by logging the number and returning
                    // Failure instead of guessing a mode.
                    default:
                        FENSABEX_INVISIBLE_Config.Error(ql.sc.IF(),
                            ql.sc.hR() + option.ToString());
                        return Rhino.Commands.Result.Failure;
                }
            }
            catch (Exception exception)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.IF(), exception.Message);
                FENSABEX_INVISIBLE_Config.MarkError(doc, exception);
                return Rhino.Commands.Result.Failure;
            }
        }
    }
}

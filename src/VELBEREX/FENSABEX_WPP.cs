/*
 * Registers four Rhino commands: one opens the mode picker through FENSABEX_WPP_Logic.Execute, and
 * three run MAKE, DEL or FRONT directly through that class's public wrappers. Each RunCommand
 * ignores the doc argument and fetches RhinoDoc.ActiveDoc instead; when that is null it writes two
 * lines naming the command and returns Failure. Any exception escaping the logic is caught, its
 * message written with a command-specific hint, and Failure returned so the throw does not reach
 * Rhino.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Geometry;
using Rhino.UI;

// Single command that pops an Eto picker for MAKE / DEL / FRONT, then
// dispatches to the matching sub-routine.
namespace VELBEREX
{
    public class FENSABEX_WPP : Command
    {
        public override string EnglishName
        {
            // The same string is the user-string key FENSABEX_WPP_Logic writes on created hatches
            // and reads back to recognise them, so changing it stops tags already stored in
            // documents from matching.
            get { return ql.sc.Jd(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (RhinoDoc.ActiveDoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                    RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
                    return Result.Failure;
                }
                // No document is passed here: Execute looks up the active document again, reports
                // its own null case, and shows the picker before any object selection.
                return FENSABEX_WPP_Logic.Execute();
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
                RhinoApp.WriteLine(ql.sc.lz());
                return Result.Failure;
            }
        }
    }

    // Single-operation siblings. Each routes to one of the three sub-routines
    // inside FENSABEX_WPP_Logic without showing the picker dialog. MAKE reads its
    // colour from FENSABEX_WPP_Config.

    public class FENSABEX_WPP_MAKE : Command
    {
        public override string EnglishName
        {
            // This name also labels the undo record Execute_Make opens, so one Undo removes every
            // hatch from a run.
            get { return ql.sc.lS(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                    RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
                    return Result.Failure;
                }
                // The colour is read from FENSABEX_WPP_Config on every run, so a swatch pick saved
                // earlier from the picker dialog applies here too.
                return FENSABEX_WPP_Logic.RunMakePublic(rdoc, FENSABEX_WPP_Config.LoadMakeColor());
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
                RhinoApp.WriteLine(ql.sc.MA());
                return Result.Failure;
            }
        }
    }

    public class FENSABEX_WPP_DEL : Command
    {
        public override string EnglishName
        {
            // This name also labels the undo record Execute_Del opens.
            get { return ql.sc.lu(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                    RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
                    return Result.Failure;
                }
                // DEL only offers hatches carrying this plug-in's tag, so untagged hatches cannot
                // be removed through it.
                return FENSABEX_WPP_Logic.RunDelPublic(rdoc);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
                RhinoApp.WriteLine(ql.sc.Ma());
                return Result.Failure;
            }
        }
    }

    public class FENSABEX_WPP_FRONT : Command
    {
        public override string EnglishName
        {
            // This name also labels the undo record Execute_Front opens, so the whole reordering
            // undoes in one step.
            get { return ql.sc.lw(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                    RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
                    return Result.Failure;
                }
                return FENSABEX_WPP_Logic.RunFrontPublic(rdoc);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
                RhinoApp.WriteLine(ql.sc.MB());
                return Result.Failure;
            }
        }
    }
}

/*
 * Holds two commands that edit annotation text in place inside an undo record, plus a small
 * command-line helper. FENSABEX_ASS asks once for a direction, then loops, letting the user pick
 * text objects one at a time and stepping the first number in each text up or down by one while
 * keeping its zero padding. FENSABEX_PI takes a multi-selection of annotations and adds a fixed
 * prefix to each text that does not already start with it. Both skip objects that are not a
 * TextEntity and write the changed geometry back with doc.Objects.Replace.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using ql;
using System.Text.RegularExpressions;

namespace VELBEREX
{
    public class FENSABEX_ASS : Command
    {
        public override string EnglishName => sc.ot();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine(sc.oU());
                    return Result.Failure;
                }

                GetOption go = new GetOption();
                go.SetCommandPrompt(sc.ou());
                go.AddOption(sc.oV());
                // Only the index of the minus option is kept; any other option, or pressing Enter,
                // leaves direction at +1.
                int optionIndexForMinus = go.AddOption(sc.ov());
                go.AcceptNothing(true);
                int direction = 1;

                GetResult res = go.Get();
                if (res == GetResult.Option)
                {
                    if (go.OptionIndex() == optionIndexForMinus)
                        direction = -1;
                    else
                        direction = 1;
                }
                else if (res == GetResult.Nothing)
                {
                    direction = 1;
                }
                else
                {
                    return Result.Cancel;
                }

                // One undo record spans the whole pick loop, so a single undo reverts every text
                // changed in this run. The finally block closes the record even if an exception
                // escapes.
                uint undoRecord = doc.BeginUndoRecord(sc.ot());
                int updated = 0;
                int skipped = 0;

                try
                {
                    while (true)
                    {
                        // A new getter on each pass lets the prompt show the direction again. Each
                        // pass picks one object; Enter, Esc or any result other than an object
                        // ends the loop.
                        GetObject gt = new GetObject();
                        gt.SetCommandPrompt(
                            sc.oW()
                            + (direction > 0 ? sc.oV() : sc.ov())
                            + sc.ow()
                        );
                        gt.GeometryFilter = ObjectType.Annotation;
                        gt.SubObjectSelect = false;
                        gt.GroupSelect = false;
                        // EnablePreSelect(false, true) ignores objects selected before the
                        // command, and with DeselectAllBeforePostSelect off, earlier picks are not
                        // deselected.
                        gt.EnablePreSelect(false, true);
                        gt.DeselectAllBeforePostSelect = false;
                        gt.AcceptNothing(true);

                        GetResult r = gt.Get();
                        if (r == GetResult.Nothing || r == GetResult.Cancel)
                            break;
                        if (r != GetResult.Object)
                            break;

                        ObjRef objref = gt.Object(0);
                        RhinoObject rObj = objref.Object();
                        if (rObj == null)
                        {
                            skipped++;
                            continue;
                        }

                        TextEntity te = rObj.Geometry as TextEntity;
                        if (te == null)
                        {
                            skipped++;
                            continue;
                        }

                        string original = te.PlainText ?? string.Empty;
                        // Only the first match of _rxNumber is changed. Texts with no match, or
                        // whose match does not parse as a long, are skipped.
                        Match m = _rxNumber.Match(original);
                        if (!m.Success)
                        {
                            skipped++;
                            continue;
                        }

                        string numberPart = m.Value;
                        // digits is the width to keep. "007" plus 1 gives 8, padded back to "008";
                        // "099" plus 1 gives "100" with no padding; "999" plus 1 gives "1000",
                        // which is longer than the match and is kept as it is.
                        int digits = numberPart.Length;

                        if (!long.TryParse(numberPart, out long oldNum))
                        {
                            skipped++;
                            continue;
                        }

                        long newNum = oldNum + direction;
                        // Stepping "0" down gives -1, which is reported and skipped rather than
                        // written as a negative number.
                        if (newNum < 0L)
                        {
                            RhinoApp.WriteLine(sc.oX() + original + sc.dz());
                            skipped++;
                            continue;
                        }

                        string filled = newNum.ToString();
                        if (filled.Length < digits)
                            filled = filled.PadLeft(digits, '0');

                        // The text around the match is kept. For "A007B" with the match "007" at
                        // index 1, prefix is "A", suffix is "B", and the result is "A008B".
                        string prefix = original.Substring(0, m.Index);
                        string suffix = original.Substring(m.Index + m.Length);

                        te.PlainText = prefix + filled + suffix;
                        bool ok = doc.Objects.Replace(objref.ObjectId, te);

                        if (ok)
                            updated++;
                        else
                            skipped++;

                        // Redrawing on each pass makes the edited text visible before the next
                        // pick.
                        doc.Views.Redraw();
                        continue;
                    }
                }
                finally
                {
                    doc.EndUndoRecord(undoRecord);
                }

                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(sc.ox() + ex.Message);
                RhinoApp.WriteLine(sc.oY());
                return Result.Failure;
            }
        }

        /// <summary>
        /// Built once for the class and shared by every run of the command.
        /// </summary>
        private static readonly Regex _rxNumber = new Regex(sc.oy(), RegexOptions.Compiled);
    }

    /// <summary>
    /// Writes a hint or error line to the command line, each with its own prefix.
    /// </summary>
    public static class FENSABEX_PI_Config
    {
        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(sc.a() + msg);
        }

        public static void Error(string msg)
        {
            RhinoApp.WriteLine(sc.B() + msg);
        }
    }

    public class FENSABEX_PI : Command
    {
        private const string PiCharacter = "Ø";

        public override string EnglishName => sc.oZ();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine(sc.oz());
                    return Result.Failure;
                }

                GetObject go = new GetObject();
                go.SetCommandPrompt(sc.PA());
                go.GeometryFilter = ObjectType.Annotation;
                go.SubObjectSelect = false;
                go.GroupSelect = true;
                go.AcceptNothing(false);

                // GetMultiple(1, 0) requires at least one object and sets no upper limit; with
                // GroupSelect on, one click takes a whole group.
                GetResult res = go.GetMultiple(1, 0);
                if (res == GetResult.Cancel)
                {
                    return Result.Cancel;
                }
                if (res != GetResult.Object || go.ObjectCount == 0)
                {
                    return Result.Nothing;
                }

                uint undoRecord = doc.BeginUndoRecord(EnglishName);
                int updated = 0;
                int skipped = 0;

                try
                {
                    for (int i = 0; i < go.ObjectCount; i++)
                    {
                        ObjRef objref = go.Object(i);
                        RhinoObject rObj = objref.Object();
                        if (rObj == null)
                        {
                            skipped++;
                            continue;
                        }

                        TextEntity te = rObj.Geometry as TextEntity;
                        if (te == null)
                        {
                            skipped++;
                            continue;
                        }

                        string original = te.PlainText ?? string.Empty;
                        // The prefix check means running the command twice on the same text adds
                        // the prefix only once.
                        if (original.StartsWith(sc.Pa()))
                        {
                            skipped++;
                            continue;
                        }

                        string modified = sc.Pa() + original;
                        te.PlainText = modified;

                        // The edited TextEntity is written back with Replace; a false return
                        // counts as skipped.
                        bool ok = doc.Objects.Replace(objref.ObjectId, te);
                        if (ok)
                            updated++;
                        else
                            skipped++;
                    }
                }
                finally
                {
                    doc.EndUndoRecord(undoRecord);
                }

                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(sc.PB() + ex.Message);
                RhinoApp.WriteLine(sc.Pb());
                return Result.Failure;
            }
        }
    }
}

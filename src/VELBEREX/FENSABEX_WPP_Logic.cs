using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Input.Custom;
using Rhino.Input;
using Rhino.UI;
using Eto.Forms;
using System.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// Hatches made by MAKE carry a user string (key Jd(), value ls()). DEL accepts only tagged
    /// hatches, and FRONT uses them as its floor. Each mode wraps its document edits in one undo
    /// record.
    /// </summary>
    public static class FENSABEX_WPP_Logic
    {
        // Public wrappers used by the 3 dedicated commands. Each wrapper takes
        // the already-resolved RhinoDoc + target colour and runs the same code
        // the picker dialog would have run for that mode.
        public static Result RunMakePublic(RhinoDoc rdoc, System.Drawing.Color col)
        {
            return Execute_Make(rdoc, col);
        }

        public static Result RunDelPublic(RhinoDoc rdoc)
        {
            return Execute_Del(rdoc);
        }

        public static Result RunFrontPublic(RhinoDoc rdoc)
        {
            return Execute_Front(rdoc);
        }

        // Shows a dialog with the three operation modes and the current MAKE
        // colour row at the top. User picks an icon, the matching sub-routine
        // runs. Esc / Close cancels without running anything.
        public static Result Execute()
        {
            try
            {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    FENSABEX_WPP_Config.Error(ql.sc.lb(), ql.sc.lQ());
                    FENSABEX_WPP_Config.Hint(ql.sc.lq());
                    return Rhino.Commands.Result.Failure;
                }

                // The dialog may save a new colour before it closes, so MakeColor is read only
                // after ShowModal returns.
                var dlg = new FENSABEX_WPP_ModeDialog();
                // Show the dialog BEFORE validating user selection so users can
                // first interact with the colour picker, then choose a mode.
                dlg.ShowModal(RhinoEtoApp.MainWindow);
                // UserCancelled stays true unless a tile was clicked. Esc, the close button and
                // closing the window all return Cancel here.
                if (dlg.UserCancelled || !dlg.PickedMode.HasValue)
                    return Result.Cancel;

                switch (dlg.PickedMode.Value)
                {
                    case FENSABEX_WPP_Mode.Make:
                        return Execute_Make(rdoc, dlg.MakeColor);
                    case FENSABEX_WPP_Mode.Del:
                        return Execute_Del(rdoc);
                    case FENSABEX_WPP_Mode.Front:
                        return Execute_Front(rdoc);
                    default:
                        return Result.Cancel;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lb(), ex.Message);
                FENSABEX_WPP_Config.Hint(ql.sc.lR());
                return Result.Failure;
            }
        }

        static Result Execute_Make(RhinoDoc rdoc, System.Drawing.Color col)
        {
            try
            {
                var go = new GetObject();
                go.SetCommandPrompt(ql.sc.lr());
                go.GeometryFilter = ObjectType.Curve;
                go.SubObjectSelect = false;
                // Rejects open or non-planar curves at pick time. The loop below repeats the same
                // tests on objRef.Curve(), so keep both in step.
                go.SetCustomGeometryFilter((obj, geom, ci) =>
                {
                    var curve = geom as Curve;
                    if (curve == null) return false;
                    if (!curve.IsClosed) return false;
                    if (!curve.IsPlanar(rdoc.ModelAbsoluteTolerance)) return false;
                    return true;
                });

                // GetMultiple(1, 0) needs at least one object and sets no upper limit.
                var res = go.GetMultiple(1, 0);
                if (res != GetResult.Object) return Result.Cancel;

                // One record spans every hatch added and every reorder, so a single Undo reverts
                // the whole run.
                var undo = rdoc.BeginUndoRecord(ql.sc.lS());

                int created = 0;
                // Both lookups run once per run. Orders then step up from the current maximum,
                // e.g. max 5: first hatch 6, its curve 7, next hatch 8.
                int hatchPatternIdx = FindHatchPatternIndex(rdoc);
                int maxDisplayOrder = GetMaxDisplayOrder(rdoc);

                for (int i = 0; i < go.ObjectCount; i++)
                {
                    var objRef = go.Object(i);
                    var curve = objRef.Curve();
                    if (curve == null) continue;
                    if (!curve.IsClosed) continue;
                    if (!curve.IsPlanar(rdoc.ModelAbsoluteTolerance)) continue;

                    // Hatch.Create: (boundary, patternIndex, rotationRadians,
                    // scale, tolerance). Skip when nothing comes back.
                    var hatches = Hatch.Create(curve, hatchPatternIdx, 0.0, 1.0, rdoc.ModelAbsoluteTolerance);
                    // One boundary can yield several hatches. Each is added, tagged and counted on
                    // its own.
                    if (hatches == null || hatches.Length == 0) continue;

                    foreach (var hatch in hatches)
                    {
                        var attr = new ObjectAttributes();
                        attr.ObjectColor = col;
                        attr.ColorSource = ObjectColorSource.ColorFromObject;
                        attr.PlotColor = col;
                        attr.PlotColorSource = ObjectPlotColorSource.PlotColorFromObject;
                        attr.PlotWeightSource = ObjectPlotWeightSource.PlotWeightFromObject;
                        attr.PlotWeight = 0.0;
                        attr.SetUserString(ql.sc.Jd(), ql.sc.ls());
                        // Incremented before use, so the first hatch sits above every object
                        // present before the run.
                        maxDisplayOrder++;
                        attr.DisplayOrder = maxDisplayOrder;

                        var id = rdoc.Objects.AddHatch(hatch, attr);
                        // A failed add is not counted and does not reorder the source curve.
                        if (id == Guid.Empty) continue;

                        // Re-set colour, plot settings, display order and tag
                        // on the just-added hatch in case any default leaked
                        // through.
                        var ro = rdoc.Objects.Find(id);
                        if (ro != null)
                        {
                            var a = ro.Attributes;
                            a.ObjectColor = col;
                            a.ColorSource = ObjectColorSource.ColorFromObject;
                            a.PlotColor = col;
                            a.PlotColorSource = ObjectPlotColorSource.PlotColorFromObject;
                            a.PlotWeightSource = ObjectPlotWeightSource.PlotWeightFromObject;
                            a.PlotWeight = 0.0;
                            a.DisplayOrder = maxDisplayOrder;
                            a.SetUserString(ql.sc.Jd(), ql.sc.ls());
                            ro.CommitChanges();
                        }

                        // Give the source curve the next DisplayOrder after
                        // the new hatch.
                        var roSource = rdoc.Objects.Find(objRef.ObjectId);
                        // Runs once per hatch, so a curve that yields several hatches ends one
                        // above the last of them.
                        if (roSource != null)
                        {
                            maxDisplayOrder++;
                            roSource.Attributes.DisplayOrder = maxDisplayOrder;
                            roSource.CommitChanges();
                        }

                        created++;
                    }
                }

                rdoc.EndUndoRecord(undo);
                rdoc.Views.Redraw();
                // Nothing when no hatch was added, e.g. every Hatch.Create returned empty.
                return created > 0 ? Result.Success : Result.Nothing;
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lT(), ex.Message);
                FENSABEX_WPP_Config.Hint(ql.sc.lt());
                return Result.Failure;
            }
        }

        static Result Execute_Del(RhinoDoc rdoc)
        {
            try
            {
                var gd = new GetObject();
                gd.SetCommandPrompt(ql.sc.lU());
                gd.GeometryFilter = ObjectType.Hatch;
                gd.SubObjectSelect = false;
                gd.SetCustomGeometryFilter((obj, geom, ci) =>
                {
                    if (obj == null) return false;
                    if (obj.Attributes == null) return false;
                    // Exact, case-sensitive match, so untagged hatches cannot be picked.
                    return obj.Attributes.GetUserString(ql.sc.Jd()) == ql.sc.ls();
                });

                var res = gd.GetMultiple(1, 0);
                if (res != GetResult.Object) return Result.Cancel;

                var undo = rdoc.BeginUndoRecord(ql.sc.lu());
                int deleted = 0;
                for (int i = 0; i < gd.ObjectCount; i++)
                {
                    var objRef = gd.Object(i);
                    // Only deletions that succeed are counted, and the result depends on that
                    // count.
                    if (rdoc.Objects.Delete(objRef.ObjectId, true))
                        deleted++;
                }
                rdoc.EndUndoRecord(undo);
                rdoc.Views.Redraw();
                return deleted > 0 ? Result.Success : Result.Nothing;
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lV(), ex.Message);
                FENSABEX_WPP_Config.Hint(ql.sc.lv());
                return Result.Failure;
            }
        }

        static Result Execute_Front(RhinoDoc rdoc)
        {
            try
            {
                // Select ALL objects (curves, hatches, blocks, points,
                // surfaces, polylines, meshes, etc.). No geometry filter.
                // Every selected object except our own hatches is then
                // bumped above them by setting attr.DisplayOrder to a value
                // higher than the highest tagged-hatch DisplayOrder.
                var gf = new GetObject();
                gf.SetCommandPrompt(ql.sc.lW());
                gf.GeometryFilter = ObjectType.AnyObject;
                gf.SubObjectSelect = false;

                var res = gf.GetMultiple(1, 0);
                if (res != GetResult.Object) return Result.Cancel;

                // Filter the selection to candidates that are not our own
                // hatches, storing just the Guids up-front.
                var ids = new List<Guid>();
                for (int i = 0; i < gf.ObjectCount; i++)
                {
                    var ro = gf.Object(i).Object();
                    if (ro == null) continue;
                    var tag = ro.Attributes.GetUserString(ql.sc.Jd());
                    if (tag == ql.sc.ls()) continue;   // skip our own Hatches
                    ids.Add(ro.Id);
                }
                if (ids.Count == 0) return Result.Nothing;

                var undo = rdoc.BeginUndoRecord(ql.sc.lw());

                // Step 1 - find the max DisplayOrder among our tagged
                // Hatches in the document. This is the reference floor the
                // candidates must clear.
                int hatchMaxOrder = int.MinValue;
                var hatchEnumSettings = new ObjectEnumeratorSettings();
                hatchEnumSettings.ObjectTypeFilter = ObjectType.Hatch;
                hatchEnumSettings.NormalObjects = true;
                // Locked and hidden tagged hatches count too, so candidates clear hatches that are
                // not visible now.
                hatchEnumSettings.LockedObjects = true;
                hatchEnumSettings.HiddenObjects = true;
                foreach (var rh in rdoc.Objects.GetObjectList(hatchEnumSettings))
                {
                    if (rh == null) continue;
                    var ha = rh.Attributes;
                    if (ha == null) continue;
                    if (ha.GetUserString(ql.sc.Jd()) != ql.sc.ls()) continue;
                    if (ha.DisplayOrder > hatchMaxOrder)
                        hatchMaxOrder = ha.DisplayOrder;
                }

                // No Hatches yet: anchor at the document-wide max so the FRONT
                // operation still does something sensible.
                if (hatchMaxOrder == int.MinValue)
                    hatchMaxOrder = GetMaxDisplayOrder(rdoc);

                // Step 2 - renumber the candidates in the order they were
                // clicked, starting one above the hatch reference.
                int newOrder = hatchMaxOrder;
                foreach (var id in ids)
                {
                    var ro = rdoc.Objects.Find(id);
                    if (ro == null) continue;
                    newOrder++;
                    ro.Attributes.DisplayOrder = newOrder;
                    ro.CommitChanges();
                }

                rdoc.EndUndoRecord(undo);
                rdoc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lX(), ex.Message);
                FENSABEX_WPP_Config.Hint(ql.sc.lx());
                return Result.Failure;
            }
        }

        // Walks every object in the doc and returns the highest DisplayOrder
        // found. Used as the seed for Execute_Make when creating the
        // first hatch, and as the fallback reference inside Execute_Front.
        // Returns 0 if the doc has no objects.
        static int GetMaxDisplayOrder(RhinoDoc rdoc)
        {
            int maxOrder = 0;
            try
            {
                var settings = new ObjectEnumeratorSettings();
                settings.NormalObjects = true;
                settings.LockedObjects = true;
                settings.HiddenObjects = true;
                foreach (var ro in rdoc.Objects.GetObjectList(settings))
                {
                    if (ro == null) continue;
                    if (ro.Attributes == null) continue;
                    if (ro.Attributes.DisplayOrder > maxOrder)
                        maxOrder = ro.Attributes.DisplayOrder;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lY(), ex.Message);
            }
            return maxOrder;
        }

        // Walks the document's HatchPattern table looking for the plug-in's
        // pattern name, case-insensitive. Returns the matching index. Falls
        // back to 0 if the table is unavailable or no entry matches,
        // so a missing pattern never aborts the run.
        static int FindHatchPatternIndex(RhinoDoc rdoc)
        {
            try
            {
                var tbl = rdoc.HatchPatterns;
                for (int i = 0; i < tbl.Count; i++)
                {
                    var pat = tbl[i];
                    if (pat == null) continue;
                    if (string.Equals(pat.Name, ql.sc.ly(), StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lZ(), ex.Message);
            }
            return 0;
        }
    }
}

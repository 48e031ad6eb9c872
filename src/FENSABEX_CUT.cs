/*
 * Fits a set of selected objects into a rectangle the user picks with two points, then scales and
 * moves them so their combined bounding box is centred on the rectangle's midpoint. The selection
 * is first widened to every member of any group a picked object belongs to. If more than one
 * object is selected and they share no group, a temporary group is made and later dissolved in the
 * outer finally. Two point prompts follow, then a numeric factor prompt while a display conduit is
 * enabled, and the final move-then-scale transform is applied to each object inside one undo
 * record.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System.Collections.Generic;
using System.Linq;

namespace VELBEREX
{
    public class FENSABEX_CS : Command
    {
        public override string EnglishName => ql.sc.fZ();

        /// <summary>
        /// Returns Cancel when a prompt is aborted or the input is degenerate, and Failure on
        /// unexpected exceptions; each stage has its own catch that prints a message before
        /// returning, and the outer catch covers anything else.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc is null) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.EH()); RhinoApp.WriteLine(ql.sc.fN()); return Result.Failure; }
                // Model absolute tolerance is the threshold used below for coincident corners, a
                // flat bounding box and a scale factor close to one.
                double tol = rdoc.ModelAbsoluteTolerance;

                List<Guid> sel = new List<Guid>();
                try
                {
                    GetObject go = new GetObject();
                    go.SetCommandPrompt(EnglishName + ql.sc.fz());
                    go.GroupSelect = true;
                    go.SubObjectSelect = false;
                    // Objects selected before the command starts are accepted, so the selection
                    // prompt can be skipped.
                    go.EnablePreSelect(true, true);
                    // GetMultiple(1, 0) requires at least one object and sets no upper limit.
                    go.GetMultiple(1, 0);
                    if (go.CommandResult() != Result.Success) return Result.Cancel;

                    foreach (var objref in go.Objects()) if (objref != null) sel.Add(objref.ObjectId);
                    if (sel.Count == 0) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fO()); RhinoApp.WriteLine(ql.sc.fo()); return Result.Cancel; }

                    // The HashSet is seeded with the picks, so an object reached through several
                    // groups is added only once.
                    HashSet<Guid> expanded = new HashSet<Guid>(sel);
                    foreach (Guid id in sel.ToList())
                    {
                        RhinoObject ro = rdoc.Objects.FindId(id);
                        if (ro is null) continue;
                        int[] gidx = ro.Attributes.GetGroupList();
                        if (gidx is null) continue;
                        foreach (int gi in gidx)
                        {
                            RhinoObject[] members = rdoc.Groups.GroupMembers(gi);
                            if (members is null) continue;
                            foreach (RhinoObject m in members) expanded.Add(m.Id);
                        }
                    }
                    sel = expanded.ToList();
                }
                catch (Exception ex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fP() + ex.Message); RhinoApp.WriteLine(ql.sc.fp()); return Result.Failure; }

                // Holds the indices of groups this run creates; the outer finally removes them on
                // every exit path.
                List<int> tempGroups = new List<int>();
                FENSABEX_CS_ScalePromptConduit? conduit = null;
                try
                {
                    // sel cannot be empty here because the empty case returned Cancel above.
                    RhinoObject first = rdoc.Objects.FindId(sel[0]); 
                    if (first is null) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fQ()); RhinoApp.WriteLine(ql.sc.fq()); return Result.Failure; }

                    int[] gidxFirst = first.Attributes.GetGroupList();
                    // common starts as the first object's group indices and is narrowed by
                    // intersection; a missing or ungrouped object empties it. For example, groups
                    // {2,5} and {5,7} leave {5}.
                    List<int> common = gidxFirst == null ? new List<int>() : gidxFirst.ToList();

                    for (int i = 1; i < sel.Count; i++)
                    {
                        RhinoObject ro = rdoc.Objects.FindId(sel[i]); if (ro is null) { common.Clear(); break; }
                        int[]? g = ro.Attributes.GetGroupList(); if (g == null) { common.Clear(); break; }
                        common = common.Intersect(g).ToList();
                    }

                    // A temporary group is added only when several objects share no group; a
                    // single object or an already shared group needs none. A failure to add the
                    // group is reported but does not stop the command.
                    if (!(sel.Count > 1 && common.Count > 0))
                    {
                        if (sel.Count > 1)
                        {
                            try { tempGroups.Add(rdoc.Groups.Add(ql.sc.GA(), sel)); } 
                            catch (Exception gex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fr() + gex.Message); RhinoApp.WriteLine(ql.sc.fS()); }
                        }
                    }

                    // The union starts Unset and adopts the first valid object box, so missing
                    // objects and objects with no valid extent are skipped; if none is valid the
                    // command cancels.
                    BoundingBox bb = BoundingBox.Unset;
                    Point3d bboxCenter;
                    try
                    {
                        foreach (var id in sel)
                        {
                            RhinoObject obj = rdoc.Objects.FindId(id); if (obj is null) continue;
                            BoundingBox objBox = obj.Geometry.GetBoundingBox(true); if (!objBox.IsValid) continue;
                            if (!bb.IsValid) bb = objBox; else bb.Union(objBox);
                        }
                        if (!bb.IsValid) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fs()); RhinoApp.WriteLine(ql.sc.fT()); return Result.Cancel; }
                        bboxCenter = bb.Center;
                    }
                    catch (Exception gex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.ft() + gex.Message); return Result.Failure; }

                    // The first corner prompt's preview only draws a text label offset from the
                    // cursor, found by transforming the cursor's world position into screen
                    // coordinates. Exceptions inside the draw handler are swallowed so a drawing
                    // failure cannot end the prompt.
                    Point3d pt1; try { GetPoint getPtA = new GetPoint(); getPtA.SetCommandPrompt(EnglishName + ql.sc.Ga()); getPtA.DynamicDraw += (sender, e) => { try { Transform worldToScreen = e.Viewport.GetTransform(CoordinateSystem.World, CoordinateSystem.Screen); Point3d cur = e.CurrentPoint; cur.Transform(worldToScreen); Point2d offsetScreen = new Point2d(cur.X + FENSABEX_CS_Defaults.CursorOffsetX, cur.Y + FENSABEX_CS_Defaults.CursorOffsetY); e.Display.Draw2dText(ql.sc.qB(), FENSABEX_CS_Defaults.CursorTextColor, offsetScreen, false, FENSABEX_CS_Defaults.CursorTextSize); } catch { } }; getPtA.Get(); if (getPtA.CommandResult() != Result.Success) return Result.Cancel; pt1 = getPtA.Point(); } 
                    catch (Exception gex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fu() + gex.Message); return Result.Failure; }

                    var pA = pt1;
                    // The preview rectangle lies in the plane normal to the axis with the smallest
                    // cursor delta, at the midpoint along that axis; ties go to Z, then Y. E.g. pA
                    // (0,0,0) and cursor (10,4,1): absZ 1 is smallest, so a rectangle from
                    // (0,0,0.5) to (10,4,0.5) is drawn with its diagonals.
                    Point3d pt2; try { GetPoint getPtB = new GetPoint(); getPtB.SetCommandPrompt(EnglishName + ql.sc.GB()); getPtB.SetBasePoint(pt1, true); getPtB.DrawLineFromPoint(pt1, true); getPtB.DynamicDraw += (sender, e) => { try { var cur = e.CurrentPoint; double absZ = Math.Abs(cur.Z - pA.Z), absY = Math.Abs(cur.Y - pA.Y), absX = Math.Abs(cur.X - pA.X); if (absZ <= absY && absZ <= absX) { double zMid = (pA.Z + cur.Z) * 0.5; var c0 = new Point3d(pA.X, pA.Y, zMid); var c1 = new Point3d(cur.X, pA.Y, zMid); var c2 = new Point3d(cur.X, cur.Y, zMid); var c3 = new Point3d(pA.X, cur.Y, zMid); DrawBox(e, c0, c1, c2, c3); } else if (absY <= absZ && absY <= absX) { double yMid = (pA.Y + cur.Y) * 0.5; var c0 = new Point3d(pA.X, yMid, pA.Z); var c1 = new Point3d(cur.X, yMid, pA.Z); var c2 = new Point3d(cur.X, yMid, cur.Z); var c3 = new Point3d(pA.X, yMid, cur.Z); DrawBox(e, c0, c1, c2, c3); } else { double xMid = (pA.X + cur.X) * 0.5; var c0 = new Point3d(xMid, pA.Y, pA.Z); var c1 = new Point3d(xMid, cur.Y, pA.Z); var c2 = new Point3d(xMid, cur.Y, cur.Z); var c3 = new Point3d(xMid, pA.Y, cur.Z); DrawBox(e, c0, c1, c2, c3); } Transform worldToScreen = e.Viewport.GetTransform(CoordinateSystem.World, CoordinateSystem.Screen); Point3d curNow = e.CurrentPoint; Point3d curScreen = curNow; curScreen.Transform(worldToScreen); Point2d offsetScreen = new Point2d(curScreen.X + FENSABEX_CS_Defaults.CursorOffsetX, curScreen.Y + FENSABEX_CS_Defaults.CursorOffsetY); e.Display.Draw2dText(ql.sc.qb(), FENSABEX_CS_Defaults.CursorTextColor, offsetScreen, false, FENSABEX_CS_Defaults.CursorTextSize); } catch { } }; getPtB.Get(); if (getPtB.CommandResult() != Result.Success) return Result.Cancel; pt2 = getPtB.Point(); }
                    catch (Exception gex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fv() + gex.Message); return Result.Failure; }

                    // Corners closer than tolerance give no rectangle, so the command cancels
                    // before asking for the factor.
                    Point3d p1 = pt1, p2 = pt2; if (p1.DistanceTo(p2) <= tol) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Gb()); RhinoApp.WriteLine(ql.sc.fw()); return Result.Cancel; }
                    // The conduit's message is built from the default factor; the finally below
                    // disables it and redraws so it vanishes before the transform. GetNumber's
                    // lower limit is ZeroTolerance, and an aborted prompt returns Cancel.
                    double userFactor = FENSABEX_CS_Defaults.DefaultUserFactor; try { conduit = new FENSABEX_CS_ScalePromptConduit(); conduit.Message = ql.sc.GC() + FENSABEX_CS_Defaults.DefaultUserFactor.ToString(ql.sc.Gc(), System.Globalization.CultureInfo.InvariantCulture) + ql.sc.GD(); conduit.Enabled = true; rdoc.Views.Redraw(); if (RhinoGet.GetNumber(EnglishName + ql.sc.Gd(), true, ref userFactor, RhinoMath.ZeroTolerance, RhinoMath.UnsetValue) != Result.Success) return Result.Cancel; } 
                    catch (Exception gex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.GE() + gex.Message); return Result.Failure; } 
                    finally { if (conduit != null) { conduit.Enabled = false; rdoc.Views.Redraw(); } }

                    // The same smallest-delta rule as the preview picks the dropped axis, so the
                    // fit matches the drawn rectangle.
                    double dx = Math.Abs(p2.X - p1.X), dy = Math.Abs(p2.Y - p1.Y), dz = Math.Abs(p2.Z - p1.Z);
                    double objW_X = bb.Max.X - bb.Min.X, objW_Y = bb.Max.Y - bb.Min.Y, objW_Z = bb.Max.Z - bb.Min.Z;
                    // E.g. corners (0,0,0) and (10,4,0): dz 0 is smallest, so targetWidth is 10
                    // along X and targetLength is 4 along Y.
                    double targetWidth, targetLength; if (dz <= dx && dz <= dy) { targetWidth = dx; targetLength = dy; } else if (dy <= dx && dy <= dz) { targetWidth = dx; targetLength = dz; } else { targetWidth = dy; targetLength = dz; }
                    double objWidth, objLength; if (dz <= dx && dz <= dy) { objWidth = objW_X; objLength = objW_Y; } else if (dy <= dx && dy <= dz) { objWidth = objW_X; objLength = objW_Z; } else { objWidth = objW_Y; objLength = objW_Z; }
                    // A selection flat along either kept axis would divide by a near-zero size, so
                    // the command cancels.
                    if (objWidth <= tol || objLength <= tol) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ge()); RhinoApp.WriteLine(ql.sc.GF()); return Result.Cancel; }

                    // The smaller ratio makes the box fit both sides. With target 10 by 4 and box
                    // 5 by 1 the ratios are 2 and 4, so the scale is 2 times userFactor.
                    double scaleFactor = Math.Min(targetWidth / objWidth, targetLength / objLength) * userFactor; 
                    // Rejects any result that is not a finite positive number, including overflow
                    // to infinity.
                    if (scaleFactor <= 0.0 || double.IsNaN(scaleFactor) || double.IsInfinity(scaleFactor)) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Gf()); RhinoApp.WriteLine(ql.sc.GG()); return Result.Cancel; }

                    // sPt, the rectangle's midpoint, is both where the box centre is moved to and
                    // the fixed point of the scale.
                    Point3d sPt = new Point3d((pt1.X + pt2.X) * 0.5, (pt1.Y + pt2.Y) * 0.5, (pt1.Z + pt2.Z) * 0.5);
                    Vector3d translateVec = sPt - bboxCenter; Transform move = Transform.Translation(translateVec);
                    // Multiply(scale, move) applies the translation first and then scales about
                    // sPt, so the box centre lands on sPt and stays there.
                    Transform scale = Transform.Multiply(Transform.Scale(sPt, scaleFactor), move);
                    // When nothing would change, no undo record is opened; the temporary group is
                    // still removed by the outer finally.
                    if (translateVec.IsTiny() && Math.Abs(scaleFactor - 1.0) <= tol) return Result.Success;

                    // One undo record wraps every object's transform so a single undo reverts the
                    // whole fit; EndUndoRecord runs in finally even if the loop throws.
                    uint rec = rdoc.BeginUndoRecord(EnglishName);
                    // Transform with deleteOriginal true replaces each object; a failure on one
                    // object is reported with the first eight characters of its id and the loop
                    // continues.
                    try { foreach (var id in sel) { try { rdoc.Objects.Transform(id, scale, true); } catch(Exception oex) { RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Gg() + id.ToString().Substring(0, 8) + ql.sc.b() + oex.Message); } } } 
                    finally { rdoc.EndUndoRecord(rec); }
                    rdoc.Views.Redraw(); return Result.Success;
                }
                finally
                {
                    // Switches the conduit off here as well if it is still enabled when the
                    // command exits.
                    if (conduit != null && conduit.Enabled) conduit.Enabled = false;
                    // Each temporary group is dissolved by removing its index from every document
                    // object that carries it, committing each change, then deleting the group; a
                    // delete failure is ignored so cleanup can finish.
                    if (tempGroups.Count > 0) { foreach (var gid in tempGroups) { foreach (var ro in rdoc.Objects) { if (ro is null) continue; int[]? gl = ro.Attributes.GetGroupList(); if (gl != null && Array.IndexOf(gl, gid) >= 0) { ro.Attributes.RemoveFromGroup(gid); ro.CommitChanges(); } } try { rdoc.Groups.Delete(gid); } catch { } } }
                }
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fx() + ex.Message); RhinoApp.WriteLine(ql.sc.GH());
                return Result.Failure;
            }
        }

        /// <summary>
        /// Draws the four edges in EdgeColor and both diagonals in DiagColor, two pixels wide;
        /// corners must come in loop order c0 to c3 for the edges to form an outline.
        /// </summary>
        private static void DrawBox(GetPointDrawEventArgs e, Point3d c0, Point3d c1, Point3d c2, Point3d c3)
        {
            var edge = FENSABEX_CS_Defaults.EdgeColor; var diag = FENSABEX_CS_Defaults.DiagColor;
            e.Display.DrawLine(c0, c1, edge, 2); e.Display.DrawLine(c1, c2, edge, 2); e.Display.DrawLine(c2, c3, edge, 2); e.Display.DrawLine(c3, c0, edge, 2);
            e.Display.DrawLine(c0, c2, diag, 2); e.Display.DrawLine(c1, c3, diag, 2);
        }
    }
}

/*
 * Moves a nested member, or a fresh instance of the leaf's definition, out into the document at
 * its world position, then hands it to a script with a computed point. The steps run in order:
 * pick, intent, world transform from GetLeafToWorldXform, adding the object, the centre point, and
 * then PlaceBlock. Layers stay unlocked through the LockDance guard for the whole command.
 */
using System;
using System.Globalization;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace VELBEREX
{
    // ================================================================
    // OUT_BLOCK_OBJECT  ――  ブロックから取り出して配置
    //
    //   選択された部材（ブロックの中身）を、そのまま文書の元位置へ
    //   置き、スクリプトで配置する。
    //
    //   挿入点は、新しい部材の境界ボックス（作業平面基準）の中心を
    //   使用する。スクリプトが失敗した場合は、置いた部材を削除する。
    // ================================================================
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_OUT_BLOCK_OBJECT : Command
    {
        public override string EnglishName => ql.sc.U();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            using var unlock = new FENSABEX_ADDBL_LockDance(doc);
            try
            {
                // An active view is required because the construction plane is read from its
                // viewport.
                var view = doc.Views.ActiveView;
                if (view is null)
                {
                    FENSABEX_ADDBL_Msg.Hint(ql.sc.aA());
                    return Result.Failure;
                }
                var cp = view.ActiveViewport.ConstructionPlane();

                // ---- ピック ---------------------------------------------------
                var pick = FENSABEX_ADDBL_Common.PickNested(doc, ql.sc.aa());
                if (pick is null) return Result.Cancel;

                var intent = FENSABEX_ADDBL_Common.AskIntent(pick, ql.sc.aB());
                if (intent == FENSABEX_ADDBL_Common.IntentChoice.Cancel)
                    return Result.Cancel;

                var xform = FENSABEX_ADDBL_Common.GetLeafToWorldXform(pick);
                Guid newId = Guid.Empty;

                if (intent == FENSABEX_ADDBL_Common.IntentChoice.LeafOnly)
                {
                    // Geometry and attributes are duplicated so the block's own member is not
                    // altered; the copy is moved by the leaf-to-world transform.
                    var geo = pick.Leaf.Geometry.Duplicate();
                    geo.Transform(xform);
                    var attr = pick.Leaf.Attributes.Duplicate();
                    attr.Name = ql.sc.ab() + pick.Leaf.Attributes.Name;
                    newId = doc.Objects.Add(geo, attr);
                }
                else // WholeBlock
                {
                    // This branch inserts a new instance of the leaf's definition, not the outer
                    // block, at the same world transform.
                    int parentIdx = pick.LeafDef.Index;
                    var attr = new ObjectAttributes { Name = ql.sc.aC() + pick.LeafDef.Name };
                    newId = doc.Objects.AddInstanceObject(parentIdx, xform, attr);
                }

                // Guid.Empty from either Add call means nothing was added.
                if (newId == Guid.Empty)
                {
                    FENSABEX_ADDBL_Msg.Error(ql.sc.Q(), ql.sc.ac());
                    return Result.Failure;
                }

                // ---- 重心を求めて挿入点を決める -------------------------------
                var newObj = doc.Objects.FindId(newId);
                if (newObj is null)
                {
                    FENSABEX_ADDBL_Msg.Error(ql.sc.Q(), ql.sc.aD());
                    return Result.Failure;
                }

                // The box is measured in plane coordinates, so its midpoint is converted back to
                // world with PointAt. For example, a plane box from (0,0,0) to (4,2,6) gives plane
                // point (2,1,3).
                var planeBbox = newObj.Geometry.GetBoundingBox(cp);
                Point3d basePoint;
                if (planeBbox.IsValid)
                {
                    double cx = (planeBbox.Min.X + planeBbox.Max.X) / 2.0;
                    double cy = (planeBbox.Min.Y + planeBbox.Max.Y) / 2.0;
                    double cz = (planeBbox.Min.Z + planeBbox.Max.Z) / 2.0;
                    basePoint = cp.PointAt(cx, cy, cz);
                }
                else
                {
                    // The world-axis box is the fallback. If that is invalid too, the added object
                    // is deleted so no unplaced copy is left behind.
                    var wbb = newObj.Geometry.GetBoundingBox(true);
                    if (!wbb.IsValid)
                    {
                        FENSABEX_ADDBL_Msg.Error(ql.sc.Q(), ql.sc.ad());
                        doc.Objects.Delete(newId, true);
                        return Result.Failure;
                    }
                    basePoint = wbb.Center;
                    FENSABEX_ADDBL_Msg.Hint(ql.sc.aE());
                }

                bool placed = PlaceBlock(doc, newId, basePoint);
                doc.Views.Redraw();
                // A PlaceBlock failure is reported as Cancel, not Failure.
                return placed ? Result.Success : Result.Cancel;
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.U(), ex.Message);
                return Result.Failure;
            }
        }

        private static bool PlaceBlock(
            RhinoDoc doc,
            Guid newBlockId,
            Point3d basePoint)
        {
            try
            {
                if (doc.Objects.FindId(newBlockId) is null)
                {
                    FENSABEX_ADDBL_Msg.Error(ql.sc.ae(), ql.sc.aF());
                    return false;
                }

                var inv = CultureInfo.InvariantCulture;
                // Invariant culture always writes a dot decimal separator, so 1.5 never becomes
                // 1,5 under other locales. The three coordinates are joined with ql.sc.af().
                string point = basePoint.X.ToString(inv)
                    + ql.sc.af() + basePoint.Y.ToString(inv)
                    + ql.sc.af() + basePoint.Z.ToString(inv);

                doc.Objects.UnselectAll();
                // The selection is reduced to just the new object before the script runs.
                doc.Objects.Select(newBlockId);
                bool ok = RhinoApp.RunScript(ql.sc.aG() + point, echo: false);
                if (!ok)
                {
                    doc.Objects.Delete(newBlockId, true);
                    FENSABEX_ADDBL_Msg.Info(ql.sc.ag());
                    return false;
                }

                // The selection is cleared again after a successful script.
                doc.Objects.UnselectAll();
                FENSABEX_ADDBL_Msg.Info(ql.sc.aH());
                return true;
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.ah(), ex.Message);
                return false;
            }
        }
    }
}

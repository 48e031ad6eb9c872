/*
 * Resets the text of selected linear dimensions to its default position and deletes leader lines
 * that touch their arrowheads. RunCommand lets the user pick annotations and keeps the Ids of
 * those whose geometry is a LinearDimension. Inside one undo record it then reads both arrowhead
 * end points of each dimension in world coordinates, sets UseDefaultTextPoint on each and commits
 * it. Finally it scans every document object for tagged line curves touching those points.
 * Matching lines are collected first and deleted afterwards, so the object table is not changed
 * while it is being enumerated.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

using System;
using System.Collections.Generic;

namespace VELBEREX
{
    public class FENSABEX_REDIM : Rhino.Commands.Command
    {
        /// <summary>
        /// A line is treated as a leader only if its attribute user dictionary contains this key.
        /// The stored value is never read.
        /// </summary>
        private const string LEADER_KEY = "FENSABEX_DPT2_LEADER";

        /// <summary>
        /// Distance in model units within which a line end counts as touching an arrowhead end.
        /// </summary>
        private const double ARROW_TOLERANCE = 0.01;

        public override string EnglishName => "FENSABEX_REDIM";

        protected override Rhino.Commands.Result RunCommand(
            Rhino.RhinoDoc doc,
            Rhino.Commands.RunMode mode)
        {
            try
            {
                Rhino.RhinoDoc activeDoc = Rhino.RhinoDoc.ActiveDoc;

                if (activeDoc == null)
                {
                    Rhino.RhinoApp.WriteLine(
                        "활성화된 Rhino 문서가 없습니다.");

                    return Rhino.Commands.Result.Failure;
                }

                Rhino.Input.Custom.GetObject go =
                    new Rhino.Input.Custom.GetObject();

                go.SetCommandPrompt(
                    "DIMENSION_LINEAR 인 치수 선택");

                go.GeometryFilter =
                    Rhino.DocObjects.ObjectType.Annotation;

                // Picking one member of a group selects the whole group, and sub-objects cannot be
                // picked on their own.
                go.GroupSelect = true;
                go.SubObjectSelect = false;

                // At least one object is required, and zero as the maximum sets no upper limit.
                go.GetMultiple(1, 0);

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                {
                    return Rhino.Commands.Result.Cancel;
                }

                List<Guid> dimensionIds =
                    new List<Guid>();

                // Annotations that are not linear dimensions, such as text or other dimension
                // kinds, are dropped without a message.
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    Rhino.DocObjects.RhinoObject rhinoObject =
                        go.Object(i).Object();

                    Rhino.Geometry.LinearDimension linearDimension =
                        rhinoObject.Geometry
                            as Rhino.Geometry.LinearDimension;

                    if (linearDimension != null)
                    {
                        dimensionIds.Add(rhinoObject.Id);
                    }
                }

                if (dimensionIds.Count == 0)
                {
                    Rhino.RhinoApp.WriteLine(
                        "선택한 객체 중 DIMENSION_LINEAR가 없습니다.");

                    Rhino.RhinoApp.WriteLine(
                        "FENSABEX CREATEDIM으로 생성한 치수를 선택해 주세요.");

                    return Rhino.Commands.Result.Failure;
                }

                // A single undo step restores both the text positions and the deleted leaders.
                uint undoRecord =
                    activeDoc.BeginUndoRecord(EnglishName);

                try
                {
                    List<Rhino.Geometry.Point3d> arrowEndPoints =
                        new List<Rhino.Geometry.Point3d>();

                    foreach (Guid dimensionId in dimensionIds)
                    {
                        Rhino.DocObjects.RhinoObject rhinoObject =
                            activeDoc.Objects.FindId(dimensionId);

                        Rhino.Geometry.LinearDimension
                            linearDimension =
                            rhinoObject.Geometry
                                as Rhino.Geometry.LinearDimension;

                        if (linearDimension == null)
                        {
                            continue;
                        }

                        // Arrowhead ends are 2D coordinates in the dimension plane, and PointAt
                        // maps them to world space. For example, origin (10,0,0) with world XY
                        // axes and an end of (3,4) gives (13,4,0).
                        Rhino.Geometry.Plane dimensionPlane =
                            linearDimension.Plane;

                        arrowEndPoints.Add(
                            dimensionPlane.PointAt(
                                linearDimension.Arrowhead1End.X,
                                linearDimension.Arrowhead1End.Y));

                        arrowEndPoints.Add(
                            dimensionPlane.PointAt(
                                linearDimension.Arrowhead2End.X,
                                linearDimension.Arrowhead2End.Y));
                    }

                    // All arrowhead ends are collected in the loop above before any dimension is
                    // committed here.
                    foreach (Guid dimensionId in dimensionIds)
                    {
                        Rhino.DocObjects.RhinoObject rhinoObject =
                            activeDoc.Objects.FindId(dimensionId);

                        Rhino.Geometry.LinearDimension
                            linearDimension =
                            rhinoObject.Geometry
                                as Rhino.Geometry.LinearDimension;

                        if (linearDimension == null)
                        {
                            continue;
                        }

                        // Setting the flag moves the text back to its default place. CommitChanges
                        // writes the changed geometry back to the document object.
                        linearDimension.UseDefaultTextPoint = true;
                        rhinoObject.CommitChanges();
                    }

                    List<Guid> leaderIdsToDelete =
                        new List<Guid>();

                    // The whole document is scanned, not just the selection. Only lines whose
                    // geometry is a LineCurve are considered, so leaders stored as other curve
                    // types are not matched.
                    foreach (Rhino.DocObjects.RhinoObject rhinoObject
                        in activeDoc.Objects)
                    {
                        Rhino.Geometry.LineCurve lineCurve =
                            rhinoObject.Geometry as Rhino.Geometry.LineCurve;

                        if (lineCurve == null)
                        {
                            continue;
                        }

                        if (!rhinoObject.Attributes.UserDictionary
                                .ContainsKey(LEADER_KEY))
                        {
                            continue;
                        }

                        Rhino.Geometry.Point3d startPoint =
                            lineCurve.PointAtStart;

                        Rhino.Geometry.Point3d endPoint =
                            lineCurve.PointAtEnd;

                        bool endsAtArrowEnd = false;

                        foreach (Rhino.Geometry.Point3d arrowEndPoint
                            in arrowEndPoints)
                        {
                            // Either end of the line may touch, and the search stops at the first
                            // arrowhead end within tolerance.
                            if (arrowEndPoint.DistanceTo(startPoint)
                                < ARROW_TOLERANCE
                                || arrowEndPoint.DistanceTo(endPoint)
                                < ARROW_TOLERANCE)
                            {
                                endsAtArrowEnd = true;
                                break;
                            }
                        }

                        if (endsAtArrowEnd)
                        {
                            leaderIdsToDelete.Add(rhinoObject.Id);
                        }
                    }

                    foreach (Guid leaderId in leaderIdsToDelete)
                    {
                        // The true argument deletes quietly.
                        activeDoc.Objects.Delete(leaderId, true);
                    }
                }
                finally
                {
                    // The record is closed even when an exception escapes, which then reaches the
                    // outer catch.
                    activeDoc.EndUndoRecord(undoRecord);
                }

                activeDoc.Views.Redraw();

                return Rhino.Commands.Result.Success;
            }
            catch (Exception ex)
            {
                Rhino.RhinoApp.WriteLine(
                    "FENSABEX 명령 실행 중 오류가 발생했습니다. 명령: "
                    + EnglishName + " / 오류: " + ex.Message);

                Rhino.RhinoApp.WriteLine(
                    "선택한 치수와 객체 속성 상태를 확인해 주세요.");

                return Rhino.Commands.Result.Failure;
            }
        }
    }
}

/*
 * Point getter that snaps a move to one of six construction-plane directions and previews it at a
 * fixed distance. Each dynamic draw picks a direction from the cursor position and stores the
 * translation in CurrentTransform. It then draws a green line and a distance dot, and in
 * full-object mode the objects moved by that translation. After Get returns, the caller applies
 * CurrentTransform, so the move used is whatever the last draw computed. UpdateDistance and
 * UpdatePreviewMode only affect later draws.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System;
using System.Collections.Generic;

namespace VELBEREX
{
    /// <summary>
    /// GetPoint subclass that shows a ghost preview of the moved objects
    /// during cursor movement. Uses OnDynamicDraw instead of the DynamicDraw
    /// delegate.
    /// </summary>
    public class FENSABEX_GCM_GetPoint : GetPoint
    {
        private List<Guid> _ids;
        private double _currentDistance;
        private bool _isCopy;
        private Point3d _basePoint;
        private Plane _cplane;
        private FENSABEX_GCM_PreviewMode _previewMode;
        private RhinoDoc _rdoc;
        /// <summary>
        /// Stays the identity until the first dynamic draw runs.
        /// </summary>
        public Transform CurrentTransform { get; private set; } = Transform.Identity;

        public FENSABEX_GCM_GetPoint(List<Guid> ids, double dist, bool isCopy,
            Point3d basePoint, Plane cpl, FENSABEX_GCM_PreviewMode previewMode,
            RhinoDoc rdoc)
        {
            _ids = ids;
            _currentDistance = dist;
            _isCopy = isCopy;
            _basePoint = basePoint;
            _cplane = cpl;
            _previewMode = previewMode;
            _rdoc = rdoc;
        }

        public void UpdateDistance(double d) { _currentDistance = d; }
        public void UpdatePreviewMode(FENSABEX_GCM_PreviewMode m) { _previewMode = m; }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            try
            {
                Vector3d moveDir = Vector3d.Zero;

                // shift for vertical movement
                if (Eto.Forms.Keyboard.Modifiers.HasFlag(Eto.Forms.Keys.Shift))
                {
                    var basePointClient = e.Viewport.WorldToClient(_basePoint);
                    var currentPointClient = e.Viewport.WorldToClient(e.CurrentPoint);
                    // With Shift held, only screen height matters. The CPlane Z axis is used when
                    // the cursor is at or above the base point on screen (equal or smaller client
                    // Y), and its negative otherwise.
                    moveDir = currentPointClient.Y <= basePointClient.Y ? _cplane.ZAxis : -_cplane.ZAxis;
                }
                // 90-degree ortho-lock
                else
                {
                    // Calculate 2D projection in CPlane
                    Vector3d diff = e.CurrentPoint - _basePoint;
                    // Dot products with the CPlane axes give the cursor offset in plane
                    // coordinates. Any offset along the plane normal is ignored.
                    double u = diff * _cplane.XAxis;
                    double v = diff * _cplane.YAxis;
                    
                    // Calculate angle in degrees (0 to 360)
                    double angleRad = Math.Atan2(v, u);
                    double angleDeg = angleRad * (180.0 / Math.PI);
                    // Each 90-degree sector is centred on an axis. For example, u=1, v=2 gives
                    // about 63.4°, so +Y is chosen, and u=-1, v=-0.2 gives about 191.3°, so -X. A
                    // cursor exactly on the base point gives atan2(0,0)=0, so +X.
                    if (angleDeg < 0) angleDeg += 360.0;

                    // Quantize to nearest 90 degrees
                    if (angleDeg >= 0 && angleDeg < 45.0 || angleDeg >= 315.0 && angleDeg <= 360.0)
                        moveDir = _cplane.XAxis;
                    else if (angleDeg >= 45.0 && angleDeg < 135.0)
                        moveDir = _cplane.YAxis;
                    else if (angleDeg >= 135.0 && angleDeg < 225.0)
                        moveDir = -_cplane.XAxis;
                    else
                        moveDir = -_cplane.YAxis;
                }

                // The length comes from the stored distance, not from the cursor, so only the
                // direction depends on where the user points.
                CurrentTransform = Transform.Translation(moveDir * _currentDistance);

                Point3d previewPt = _basePoint + moveDir * _currentDistance;

                e.Display.DrawLine(_basePoint, previewPt,
                    System.Drawing.Color.Green, 1);

                var screenPt = e.Viewport.WorldToClient(previewPt);
                Point2d textPt = new Point2d(screenPt.X, screenPt.Y - 30);
                Point3d worldTextPt = e.Viewport.ClientToWorld(textPt).From;
                e.Display.DrawDot(worldTextPt,
                    _rdoc.FormatNumber(_currentDistance),
                    System.Drawing.Color.Red,
                    System.Drawing.Color.White);

                // In FullObject mode every object is looked up by id on each frame and drawn with
                // the current transform. Ids no longer found in the document are skipped.
                if (_previewMode == FENSABEX_GCM_PreviewMode.FullObject)
                {
                    foreach (var id in _ids)
                    {
                        var rhinoObj = _rdoc.Objects.FindId(id);
                        if (rhinoObj != null)
                        {
                            e.Display.DrawObject(rhinoObj, CurrentTransform);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported, so the failure does not leave the draw callback.
                FENSABEX_GCM_Config.Error("DrawDynamic failed", ex.Message);
            }
        }
    }
}

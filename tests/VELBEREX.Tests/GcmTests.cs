using System;
using System.Drawing;
using System.Linq;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VELBEREX.Tests
{
    /// <summary>GCM/GC/GM, STRETCH, SCALE1D, OBA, MMO, MMO3, TANGENT, FT and PLANE_MOVE.</summary>
    public class GcmTests : PlugInTest
    {
        const string DistanceKey = "FENSABEX_GCM_Distance";

        Line LineOf(uint n) => ((LineCurve)Obj(n).Geometry).Line;
        string PolylineOf(uint n) => string.Join(" ", ((PolylineCurve)Obj(n).Geometry).ToPolyline());
        BoundingBox BoxOf(uint n) => Obj(n).Geometry.GetBoundingBox(true);
        uint[] Numbers() => Doc.Objects.Select(o => o.RuntimeSerialNumber).ToArray();
        uint[] Selected() => Doc.Objects.GetSelectedObjects(false, false).Select(o => o.RuntimeSerialNumber).ToArray();
        static Point3d P(double x, double y, double z = 0) => new Point3d(x, y, z);
        static void Near(Point3d want, Point3d got) => Assert.True(want.DistanceTo(got) < 1e-6, want + " != " + got);

        // GCM / GC / GM

        [Fact]
        public void Gc_copies_by_the_first_distance_toward_the_picked_side_and_stores_it()
        {
            Run("Line 0,0 10,0");
            Run("FENSABEX_GC #1 0,0 5,0 0,1");
            Near(P(0, 0), LineOf(1).From);
            Near(P(0, 5), LineOf(2).From);
            Assert.Equal("5", Doc.Strings.GetValue(DistanceKey));
        }

        [Fact]
        public void Gm_moves_by_the_stored_distance_and_its_option_sets_a_new_one()
        {
            Run("Line 0,0 10,0");
            Doc.Strings.SetString(DistanceKey, "2");
            Run("FENSABEX_GM #1 0,0 Distance 0,3 -1,0.2");
            Near(P(-3, 0), LineOf(1).From);
            Assert.Equal("3", Doc.Strings.GetValue(DistanceKey));
        }

        [Fact]
        public void Gc_copies_the_whole_group_of_a_picked_member_into_a_new_group()
        {
            Run("Line 0,0 1,0 Line 0,1 1,1");
            Doc.Groups.Add(new[] { Obj(1).Id, Obj(2).Id });
            Doc.Strings.SetString(DistanceKey, "4");
            Run("FENSABEX_GC #1 0,0 4,0");
            Assert.Equal(new uint[] { 1, 2, 3, 4 }, Numbers());
            Near(P(4, 1), LineOf(4).From);
            Assert.Equal(new[] { 1 }, Obj(3).Attributes.GetGroupList());
            Assert.Equal(new[] { 1 }, Obj(4).Attributes.GetGroupList());
        }

        [Fact]
        public void Gc_refuses_a_zero_first_distance()
        {
            Run("Line 0,0 10,0");
            Assert.Contains("The distance is zero", Run("FENSABEX_GC #1 0,0 0,0"));
            Assert.Equal(new uint[] { 1 }, Numbers());
            Assert.Null(Doc.Strings.GetValue(DistanceKey));
        }

        [Fact]
        public void Gcm_stores_the_preview_mode_and_its_GM_tile_moves()
        {
            Run("Line 0,0 10,0");
            Run("FENSABEX_GCM 2 4 #1 0,0 5,0 0,1");
            Assert.Equal("1", Doc.Strings.GetValue("FENSABEX_GCM_PreviewMode"));
            Near(P(0, 5), LineOf(1).From);
        }

        [Fact]
        public void Gcm_option_dialog_registers_the_GC_alias_that_runs_GC_and_skips_a_clashing_GM_alias()
        {
            string printed = Run("FENSABEX_GCM 5 1=gc 2=gc 3 6");
            Assert.Equal(new[] { "gc" }, CommandAliasList.GetNames());
            Assert.Equal("! _FENSABEX_GC", CommandAliasList.GetMacro("gc"));
            Assert.Contains("FENSABEX_GM 라벨 \"gc\" → 이미 \"! _FENSABEX_GC\"", printed);

            Run("Line 0,0 10,0");
            Doc.Strings.SetString(DistanceKey, "1");
            Run("gc #1 0,0 0,1");
            Near(P(0, 1), LineOf(2).From);
        }

        [Fact]
        public void Gcm_option_dialog_leaves_untouched_empty_rows_unregistered()
        {
            Assert.Contains("[GC / GM aliases]", Run("FENSABEX_GCM 5 3 6"));
            Assert.Empty(CommandAliasList.GetNames());
        }

        // STRETCH

        [Fact]
        public void Stretch_moves_the_vertices_in_the_window_at_every_height()
        {
            Run("Rectangle 0,0 10,5 Box 0,10,0 10,20,10");
            Run("FENSABEX_STRETCH #1,#2 9,-1 11,21 10,0 15,0");
            Assert.Equal("0,0,0 15,0,0 15,5,0 0,5,0 0,0,0", PolylineOf(1));
            Near(P(0, 10, 0), BoxOf(2).Min);
            Near(P(15, 20, 10), BoxOf(2).Max);
            Assert.True(((Brep)Obj(2).Geometry).IsSolid);
        }

        [Fact]
        public void Stretch_nearest_vertex_option_moves_only_that_vertex()
        {
            Run("Rectangle 0,0 10,5");
            Run("FENSABEX_STRETCH #1 NearestVertex 9,4 10,5 10,8");
            Assert.Equal("0,0,0 10,0,0 10,8,0 0,5,0 0,0,0", PolylineOf(1));
        }

        [Fact]
        public void Stretch_with_the_target_on_the_base_changes_nothing()
        {
            Run("Rectangle 0,0 10,5");
            Assert.Contains("Base and target are the same point", Run("FENSABEX_STRETCH #1 9,-1 11,6 10,0 10,0"));
            Assert.Equal("0,0,0 10,0,0 10,5,0 0,5,0 0,0,0", PolylineOf(1));
        }

        // SCALE1D

        [Fact]
        public void Scale1d_stretches_a_solid_to_the_slicer_and_trims_it_there()
        {
            Run("Box 0,0,0 10,10,10 Box 20,-5,-5 22,15,15");
            Run("FENSABEX_SCALE1D #2 #1");
            Assert.Equal(new uint[] { 2, 3 }, Numbers());
            Near(P(0, 0, 0), BoxOf(3).Min);
            Near(P(20, 10, 10), BoxOf(3).Max);
            Assert.True(((Brep)Obj(3).Geometry).IsSolid);
        }

        [Fact]
        public void Scale1d_trims_a_solid_that_reaches_past_the_slicer_without_stretching()
        {
            Run("Box 0,0,0 30,10,10 Box 20,-5,-5 22,15,15");
            Run("FENSABEX_SCALE1D #2 #1");
            Near(P(20, 10, 10), BoxOf(3).Max);
        }

        [Fact]
        public void Scale1d_marks_a_solid_it_cannot_place_and_keeps_it()
        {
            Run("Box 0,0,0 10,10,10");
            string printed = Run("FENSABEX_SCALE1D #1 #1 ok");
            Assert.Contains("skipped: the solid's centre lies in the slicer's box.", printed);
            var dot = (TextDot)Obj(2).Geometry;
            Assert.Equal("SCALE1D failed", dot.Text);
            Assert.Equal("FENSABEX_SCALE1D_FAILED", Doc.Layers[Obj(2).Attributes.LayerIndex].Name);
            Near(P(10, 10, 10), BoxOf(1).Max);
        }

        // OBA

        [Fact]
        public void Oba_turns_a_line_along_the_reference_and_centres_it_on_it()
        {
            Run("Line 0,0 10,10 Line 2,8 6,8");
            Run("FENSABEX_OBA #1 #2 3");
            double h = Math.Sqrt(2);
            Near(P(6 - h, 6 - h), LineOf(2).From);
            Near(P(6 + h, 6 + h), LineOf(2).To);
        }

        [Fact]
        public void Oba_dialog_shifts_by_half_the_width_and_turns_by_a_right_angle()
        {
            Run("Line 0,0 10,0 Rectangle 2,3 6,5");
            Run("FENSABEX_OBA #1 #2 1 2 3");
            Near(P(3, -1), BoxOf(2).Min);
            Near(P(5, 3), BoxOf(2).Max);

            Run("Rectangle 2,3 6,5 FENSABEX_OBA #1 #3 2 1 3");
            Near(P(3, 0), BoxOf(3).Min);
            Near(P(5, 4), BoxOf(3).Max);
        }

        [Fact]
        public void Oba_refuses_a_curved_reference()
        {
            Run("Circle 0,0 3 Line 5,5 6,6");
            Assert.Contains("The reference must be a line or a polyline.", Run("FENSABEX_OBA #1 #2"));
        }

        [Fact]
        public void Oba_stops_when_the_objects_lie_on_the_axis_of_an_oblique_reference()
        {
            Run("Line 0,0,0 10,10,10 Line 4,4,4 6,6,6");
            Assert.Contains("Cannot tell on which side to align", Run("FENSABEX_OBA #1 #2"));
            Near(P(4, 4, 4), LineOf(2).From);
        }

        // MMO / MMO3

        [Fact]
        public void Mmo_keeps_the_picked_quarter_turned_set_and_removes_the_others()
        {
            Run("Line 0,0 10,0 Line 0,1 10,1");
            Run("FENSABEX_MMO #1,#2 0,0 #5");
            Assert.Equal(new uint[] { 5, 6 }, Numbers());
            Near(P(-10, 0), LineOf(5).To);
            Near(P(-10, -1), LineOf(6).To);
            Assert.Null(Obj(5).Attributes.GetGroupList());
            Assert.All(Enumerable.Range(0, Doc.Groups.Count), i => Assert.True(Doc.Groups.FindIndex(i).IsDeleted));
        }

        [Fact]
        public void Mmo3_refuses_a_view_that_is_not_perspective()
        {
            Run("Line 0,0 10,0");
            Assert.Contains("works in a perspective view only", Run("FENSABEX_MMO3 1"));
            Assert.Equal(new uint[] { 1 }, Numbers());
        }

        [Fact]
        public void Mmo3_keeps_the_picked_turned_copy_and_removes_the_rest()
        {
            Run("Line 0,0 10,0 SetActiveViewport Perspective");
            Run("FENSABEX_MMO3 #1 #3");
            Assert.Equal(new uint[] { 3 }, Numbers());
            Near(P(31, 0, -5), BoxOf(3).Min);
            Near(P(31, 0, 5), BoxOf(3).Max);
        }

        [Fact]
        public void Mmo3_refuses_an_original_as_the_copy_to_keep()
        {
            Run("Line 0,0 10,0 SetActiveViewport Perspective");
            Assert.Contains("The picked object is not one of the copies.", Run("FENSABEX_MMO3 #1 #1"));
            Assert.Equal(new uint[] { 1 }, Numbers());
        }

        // TANGENT

        static void Touches(Line tangent, Point3d centre, double radius, bool atStart)
        {
            Assert.Equal(radius, tangent.DistanceTo(centre, false), 6);
            Assert.Equal(radius, (atStart ? tangent.From : tangent.To).DistanceTo(centre), 6);
        }

        [Fact]
        public void Tangent_adds_the_two_external_tangents()
        {
            Run("Circle 0,0 5 Circle 20,0 3");
            Run("FENSABEX_TANGENT 2 #1 #2");
            Assert.Equal(new uint[] { 1, 2, 3, 4 }, Numbers());
            foreach (uint n in new uint[] { 3, 4 })
            {
                Touches(LineOf(n), P(0, 0), 5, true);
                Touches(LineOf(n), P(20, 0), 3, false);
                Assert.True(LineOf(n).From.Y * LineOf(n).To.Y > 0);
            }
        }

        [Fact]
        public void Tangent_internal_tangents_cross_between_the_circles()
        {
            Run("Circle 0,0 5 Circle 20,0 3");
            Run("FENSABEX_TANGENT 1 #1 #2");
            foreach (uint n in new uint[] { 3, 4 })
            {
                Touches(LineOf(n), P(0, 0), 5, true);
                Touches(LineOf(n), P(20, 0), 3, false);
                Assert.True(LineOf(n).From.Y * LineOf(n).To.Y < 0);
            }
        }

        [Fact]
        public void Tangent_reports_overlapping_circles_for_internal_tangents()
        {
            Run("Circle 0,0 5 Circle 6,0 3");
            Assert.Contains("no common tangent", Run("FENSABEX_TANGENT 1 #1 #2"));
            Assert.Equal(new uint[] { 1, 2 }, Numbers());
        }

        [Fact]
        public void Tangent_takes_only_circles_in_the_plane_of_the_first()
        {
            Run("Line 0,0 1,1 Circle 0,0 5 SetActiveViewport Front Circle 20,0 3");
            string printed = Run("FENSABEX_TANGENT 2 #1 #2 #3");
            Assert.Contains("Object #1 is not accepted here.", printed);
            Assert.Contains("Object #3 is not accepted here.", printed);
            Assert.Equal(new uint[] { 1, 2, 3 }, Numbers());
        }

        // FT

        [Fact]
        public void Ft_like_selects_the_objects_of_the_sample_category()
        {
            Run("Line 0,0 1,0 Circle 5,5 1 Layer A Line 0,2 1,2 Circle 9,9 2");
            Assert.Contains("Like Line: 2 object(s) selected.", Run("FENSABEX_FT Like #1 all"));
            Assert.Equal(new uint[] { 1, 3 }, Selected());
        }

        [Fact]
        public void Ft_layer_selects_the_objects_on_the_sample_layer()
        {
            Run("Line 0,0 1,0 Circle 5,5 1 Layer A Line 0,2 1,2 Circle 9,9 2");
            Run("FENSABEX_FT Layer #4 all");
            Assert.Equal(new uint[] { 3, 4 }, Selected());
        }

        [Fact]
        public void Ft_property_selects_the_objects_of_the_sample_display_colour()
        {
            Run("Line 0,0 1,0 Line 0,1 1,1 Line 0,2 1,2");
            foreach (var (n, colour) in new[] { (2u, Color.Red), (3u, Doc.Layers[0].Color) })
            {
                var a = Obj(n).Attributes.Duplicate();
                a.ColorSource = ObjectColorSource.ColorFromObject;
                a.ObjectColor = colour;
                Doc.Objects.ModifyAttributes(Obj(n), a, true);
            }
            Run("FENSABEX_FT Property #1 all");
            Assert.Equal(new uint[] { 1, 3 }, Selected());
        }

        [Fact]
        public void Ft_type_selects_the_instances_of_the_sample_block()
        {
            int a = Doc.InstanceDefinitions.Add("A", "", Point3d.Origin, new GeometryBase[] { new LineCurve(P(0, 0), P(1, 0)) }, new ObjectAttributes[] { null });
            int b = Doc.InstanceDefinitions.Add("B", "", Point3d.Origin, new GeometryBase[] { new LineCurve(P(0, 0), P(0, 1)) }, new ObjectAttributes[] { null });
            foreach (var (def, x) in new[] { (a, 0), (b, 5), (a, 10) })
                Doc.Objects.AddInstanceObject(def, Transform.Translation(x, 0, 0));
            Assert.Contains("Block A: 2 object(s) selected.", Run("FENSABEX_FT Type #3 all"));
            Assert.Equal(new uint[] { 3, 5 }, Selected());
        }

        [Fact]
        public void Ft_refuses_a_grouped_sample_outside_like()
        {
            Run("Line 0,0 1,0 Line 0,1 1,1");
            Doc.Groups.Add(new[] { Obj(1).Id, Obj(2).Id });
            string printed = Run("FENSABEX_FT Layer #1");
            Assert.Contains("The sample is in a group.", printed);
            Assert.Contains("Layer needs an ungrouped sample; layer skips grouped objects.", printed);
            Assert.Empty(Selected());
        }

        [Fact]
        public void Ft_like_with_a_grouped_sample_selects_every_group_the_search_touches()
        {
            Run("Line 0,0 1,0 Line 0,1 1,1 Line 0,2 1,2 Line 0,3 1,3");
            Doc.Groups.Add(new[] { Obj(1).Id, Obj(2).Id });
            Doc.Groups.Add(new[] { Obj(3).Id, Obj(4).Id });
            Assert.Contains("Found 1 group(s); 2 object(s) selected.", Run("FENSABEX_FT Like #1 #3"));
            Assert.Equal(new uint[] { 3, 4 }, Selected());
        }

        // PLANE_MOVE

        [Fact]
        public void Plane_move_menu_moves_the_outline_over_the_face()
        {
            Run("Box 0,0,0 10,10,10 Rectangle 2,2 4,4");
            Run("FENSABEX_PLANE_MOVE 2 #2 3,3 7,7");
            Assert.Equal(new uint[] { 1, 3 }, Numbers());
            Assert.True(((Curve)Obj(3).Geometry).IsClosed);
            Near(P(6, 6), BoxOf(3).Min);
            Near(P(8, 8), BoxOf(3).Max);
        }

        [Fact]
        public void Plane_move_copy_adds_the_outline_on_the_face_under_the_target()
        {
            Run("Box 0,0,0 10,10,10 Rectangle 2,2 4,4");
            Run("FENSABEX_PLANE_MOVE_COPY #2 3,3 7,3,10");
            Assert.Equal(new uint[] { 1, 2, 3 }, Numbers());
            Near(P(6, 2, 10), BoxOf(3).Min);
            Near(P(8, 4, 10), BoxOf(3).Max);
        }

        [Fact]
        public void Plane_move_paste_replaces_the_frame_by_its_outline_on_the_picked_solid()
        {
            Run("Box 0,0,0 10,10,10 Rectangle 20,20 23,21");
            Run("FENSABEX_PLANE_MOVE_PASTE #2 #1 5,5,10");
            Assert.Equal(new uint[] { 1, 3 }, Numbers());
            Near(P(3.5, 4.5, 10), BoxOf(3).Min);
            Near(P(6.5, 5.5, 10), BoxOf(3).Max);
        }

        /// <summary>The turn is the drag from where the cursor enters to the click: a quarter turn about the centre.</summary>
        [Fact]
        public void Plane_move_rotate_turns_the_outline_by_the_drag()
        {
            Run("Box 0,0,0 10,10,10 Rectangle 2,2 4,5");
            Run("FENSABEX_PLANE_MOVE_ROTATE #2 4,3.5>3,4.5");
            Assert.Equal(new uint[] { 1, 3 }, Numbers());
            Near(P(1.5, 2.5), BoxOf(3).Min);
            Near(P(4.5, 4.5), BoxOf(3).Max);
        }

        [Fact]
        public void Plane_move_refuses_an_open_curve()
        {
            Run("Box 0,0,0 10,10,10 Line 1,1 4,4");
            Assert.Contains("请选择闭合截面曲线", Run("FENSABEX_PLANE_MOVE_MOVE #2"));
            Assert.Equal(new uint[] { 1, 2 }, Numbers());
        }
    }
}

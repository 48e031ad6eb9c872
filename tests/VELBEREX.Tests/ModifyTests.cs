using System;
using System.IO;
using System.Linq;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VELBEREX.Tests
{
    public class ModifyTests : PlugInTest
    {
        static string Config(params string[] path) =>
            File.ReadAllText(Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) }.Concat(path).ToArray()));
        static string SharedConfig(string file) => Config("Documents", "VELBEREX", "Config", file);

        RhinoObject[] Objects => Doc.Objects.ToArray();
        static BoundingBox Box(RhinoObject o) => o.Geometry.GetBoundingBox(true);

        [Fact]
        public void Modify_tile_runs_its_command()
        {
            Assert.Contains("FENSABEX_CSS: select objects to center", Run("FENSABEX_MODIFY 5"));
        }

        [Fact]
        public void Modify_catalog_names_registered_commands()
        {
            for (int tile = 1; tile <= 20; tile++)
                Assert.DoesNotContain("Unknown command", Run("FENSABEX_MODIFY " + tile));
        }

        [Fact]
        public void Modify_option_adds_changes_and_removes_aliases()
        {
            Run("FENSABEX_MODIFY 21 18=OFS 1=xx _Enter 22");
            Assert.Equal("-_FENSABEX_Offset", CommandAliasList.GetMacro("OFS"));
            Assert.Equal("-_FENSABEX_XLINE", CommandAliasList.GetMacro("xx"));

            Run("FENSABEX_MODIFY 21 18=OF 1= _Enter 22");
            Assert.Equal(new[] { "OF" }, CommandAliasList.GetNames());
        }

        [Fact]
        public void Modify_option_skips_a_label_taken_by_another_macro()
        {
            CommandAliasList.Add("L", "_Line");
            string printed = Run("FENSABEX_MODIFY 21 5=L _Enter 22");
            Assert.Equal("_Line", CommandAliasList.GetMacro("L"));
            Assert.Contains("FENSABEX_CSS", printed.Split('\n').Single(l => l.Contains("_Line")));
        }

        [Fact]
        public void Arrow_draws_the_chosen_side_and_saves_it()
        {
            Run("FENSABEX_ARROW 1=20 2=5 3=3 _Enter 0,0 50,50 100,0");
            var arrow = (Curve)Objects.Single().Geometry;
            Assert.True(arrow.PointAtEnd.DistanceTo(new Point3d(100, 0, 0)) < 1e-9);
            Assert.True(arrow.PointAtStart.DistanceTo(Point3d.Origin) > 1);
            Assert.Contains("SIDE=Start", Config(".rhinoceros", "Commands", "FENSABEX_ARROW_CFG.TXT"));

            Run("FENSABEX_ARROW 3=1 _Enter 0,0 50,50 100,0");
            var end = (Curve)Objects.Last().Geometry;
            Assert.True(end.PointAtStart.DistanceTo(Point3d.Origin) < 1e-9);
        }

        [Fact]
        public void Arrow_refuses_a_bad_length_and_a_short_arc()
        {
            Assert.Contains("Invalid Arrow Length.", Run("FENSABEX_ARROW 1=abc _Enter Esc"));
            Assert.Contains("too short", Run("FENSABEX_ARROW 1=500 2=5 3=1 _Enter 0,0 5,5 10,0 ok"));
            Assert.Empty(Objects);
        }

        [Fact]
        public void Xline_draws_parallel_lines_on_its_layer_and_erases_them()
        {
            Run("Line 0,0 1,1");
            Run("FENSABEX_XLINE 2 255,0,0 3=500 4 0,0 10,0 0,10 Esc");
            var lines = Objects.Where(o => LayerOf(o) == "0-FENSABEX-XLINE").Select(o => ((LineCurve)o.Geometry).Line).ToList();
            Assert.Equal(new[] { new Line(new Point3d(-250, 0, 0), new Point3d(250, 0, 0)), new Line(new Point3d(-250, 10, 0), new Point3d(250, 10, 0)) }, lines);
            Assert.Equal("COLOR=FF0000" + Environment.NewLine + "LENGTH=500" + Environment.NewLine, SharedConfig("FENSABEX_XLINE_CFG.TXT").TrimStart('\uFEFF'));

            Assert.Contains("지움: 2개", Run("FENSABEX_XLINE 5"));
            Assert.Single(Objects);
        }

        [Fact]
        public void Xline_refuses_a_bad_length_and_two_equal_points()
        {
            Assert.Contains("길이는 0보다 큰 숫자여야 합니다.", Run("FENSABEX_XLINE 3=abc 4 ok 6"));
            Assert.Contains("두 점이 같은 위치입니다.", Run("FENSABEX_XLINE 3=500 4 0,0 0,0"));
            Assert.Empty(Objects);
        }

        [Fact]
        public void Offset_replaces_open_and_closed_curves_by_their_outlines()
        {
            Run("Line 0,0 100,0 Rectangle 0,50 100,100");
            Run("FENSABEX_Offset 1=10 _Enter all");
            var boxes = Objects.Select(o => Box(o)).ToList();
            Assert.Equal(3, boxes.Count);
            Assert.All(Objects, o => Assert.True(((Curve)o.Geometry).IsClosed));
            Assert.Contains(boxes, b => b.Min == new Point3d(0, -5, 0) && b.Max == new Point3d(100, 5, 0));
            Assert.Contains(boxes, b => b.Min == new Point3d(-5, 45, 0) && b.Max == new Point3d(105, 105, 0));
            Assert.Contains(boxes, b => b.Min == new Point3d(5, 55, 0) && b.Max == new Point3d(95, 95, 0));
            Assert.EndsWith("WIDTH=10\r\n", SharedConfig("FENSABEX_OFFSET_CFG.TXT"));
        }

        [Fact]
        public void Offset_refuses_a_width_that_is_not_a_number()
        {
            Run("Line 0,0 100,0");
            Assert.Contains("宽度必须是大于 0 的数字。", Run("FENSABEX_Offset 1=abc _Enter Esc"));
            Assert.Equal(new Point3d(100, 0, 0), ((Curve)Objects.Single().Geometry).PointAtEnd);
        }

        [Fact]
        public void Revcloud_draws_a_cloud_around_a_rectangle_on_its_layer()
        {
            Run("FENSABEX_REVCLOUD 1 4 6 8=10 9=TAG _Enter 0,0 100,50");
            var cloud = Objects.Single();
            Assert.Equal("TAG-REV", LayerOf(cloud));
            Assert.True(((Curve)cloud.Geometry).IsClosed);
            Assert.True(Box(cloud).Min.X < 0 && Box(cloud).Max.Y > 50);
            Assert.Contains("Mode=Add\r\nRange=DrawRect\r\nStyle=Normal\r\nBulgePct=10\r\nBaseName=TAG",
                Config("Library", "Application Support", "McNeel", "Rhinoceros", "Scripts", "FENSABEX_REVCLOUD_CFG.TXT"));
        }

        [Fact]
        public void Revcloud_around_picked_objects_adds_grouped_crescents()
        {
            Run("Box 0,0,0 60,40,30");
            Run("FENSABEX_REVCLOUD 2 5 7 9=TAG _Enter #1");
            var crescents = Objects.Skip(1).ToList();
            Assert.NotEmpty(crescents);
            Assert.All(crescents, o => Assert.Equal("TAG-CHG", LayerOf(o)));
            Assert.Equal(crescents.Count, Doc.Groups.GroupMembers(0).Length);
        }

        [Fact]
        public void Revcloud_refuses_a_bad_name_and_flat_objects()
        {
            Run("Line 0,0 10,0");
            Assert.Contains("TAG basename cannot contain ':'.", Run("FENSABEX_REVCLOUD 9=A:B _Enter Esc"));
            Assert.Contains("2축 이상", Run("FENSABEX_REVCLOUD 5 9=TAG _Enter #1"));
            Assert.Single(Objects);
        }

        [Fact]
        public void Css_centres_the_objects_in_the_rectangle()
        {
            Run("Rectangle 0,0 10,10 Line 20,0 30,10");
            Run("FENSABEX_CSS all 100,100 200,150");
            Assert.Equal(new Point3d(135, 120, 0), Box(Objects[0]).Min);
            Assert.Equal(new Point3d(165, 130, 0), Box(Objects[1]).Max);
            Assert.All(Enumerable.Range(0, Doc.Groups.Count), i => Assert.True(Doc.Groups.FindIndex(i).IsDeleted));
        }

        [Fact]
        public void Css_moves_whole_groups_and_refuses_equal_corners()
        {
            Run("Line 0,0 10,0 Line 0,10 10,10");
            Doc.Groups.Add(Objects.Select(o => o.Id));
            Assert.Contains("The two corners are the same point.", Run("FENSABEX_CSS #1 5,5 5,5"));
            Run("FENSABEX_CSS #1 100,100 200,200");
            Assert.Equal(new Point3d(145, 155, 0), ((Curve)Objects[1].Geometry).PointAtStart);
        }

        [Fact]
        public void Cs_fits_the_objects_in_the_rectangle_times_the_factor()
        {
            Run("Rectangle 0,0 30,10");
            Run("FENSABEX_CS all 0,0 40,20 0.5");
            var box = Box(Objects[0]);
            Assert.Equal(new Point3d(20, 10, 0), box.Center);
            Assert.Equal(20, box.Max.X - box.Min.X, 6);
        }

        [Fact]
        public void Cs_refuses_objects_flat_in_the_rectangle_plane()
        {
            Run("Line 0,0 30,0");
            Assert.Contains("flat in the rectangle's plane", Run("FENSABEX_CS all 0,0 40,20 1"));
            Assert.Equal(new Point3d(30, 0, 0), ((Curve)Objects[0].Geometry).PointAtEnd);
        }

        [Fact]
        public void Cut_pockets_the_box_to_the_saved_depth_and_deletes_the_curve()
        {
            Run("Box 0,0,0 100,100,20 Rectangle 20,20 40,40");
            Assert.DoesNotContain("Hoppade over", Run("FENSABEX_CUT 1=15 3 #2"));
            var body = (Brep)Objects.Single().Geometry;
            Assert.Equal(100 * 100 * 20 - 20 * 20 * 15, body.GetVolume(), 6);
            Assert.Equal(16, body.Vertices.Count);
            Assert.Equal("DEPTH=15" + Environment.NewLine, SharedConfig("FENSABEX_CUT_CFG.TXT").TrimStart('\uFEFF'));
        }

        [Fact]
        public void Cut_refuses_a_depth_that_is_not_a_number()
        {
            Assert.Contains("Ange ett giltigt djup", Run("FENSABEX_CUT 1=abc 3 ok 4"));
        }
    }
}

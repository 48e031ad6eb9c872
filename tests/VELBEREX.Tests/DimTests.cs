using System;
using System.Drawing;
using System.Linq;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VELBEREX.Tests
{
    public class DimTests : PlugInTest
    {
        const string LeaderKey = "FENSABEX_DPT2_LEADER";

        LinearDimension D(uint n) => (LinearDimension)Obj(n).Geometry;
        LinearDimension[] Dims => Doc.Objects.Select(o => o.Geometry).OfType<LinearDimension>().ToArray();
        RhinoObject[] Leaders => Doc.Objects.Where(o => o.Attributes.UserDictionary.ContainsKey(LeaderKey)).ToArray();
        static Point3d W(LinearDimension d, Point2d p) => d.Plane.PointAt(p.X, p.Y);
        static Point3d Text(LinearDimension d) => W(d, d.TextPosition);
        int Style(string name) => Doc.DimStyles.Add(new DimensionStyle { Name = name }, false);

        // DIM menu

        [Fact]
        public void Dim_menu_tile_runs_its_command()
        {
            Assert.Contains("請選撹要平移的標註", Run("FENSABEX_DIM 1"));
        }

        [Fact]
        public void Every_dim_menu_tile_names_a_registered_command()
        {
            for (int tile = 1; tile <= 8; tile++)
                Assert.DoesNotContain("Unknown command", Run("FENSABEX_DIM " + tile));
        }

        [Fact]
        public void Dim_menu_options_register_an_alias_and_skip_one_taken_by_another_command()
        {
            string printed = Run("FENSABEX_DIM 9 1=pp 3=pp 9 10");
            Assert.Equal("_^FENSABEX_DPT", CommandAliasList.GetMacro("pp"));
            Assert.Contains("JKKENGT", printed);
        }

        // DPT

        [Fact]
        public void Dpt_moves_the_dimension_lines_and_texts_to_the_pick()
        {
            Run("Dim 0,0 10,0 5,5 Dim 20,0 30,0 25,3");
            Run("FENSABEX_DPT #1,#2 5,12");
            Assert.All(Dims, d => Assert.Equal(12, W(d, d.Arrowhead2End).Y));
            Assert.All(Dims, d => Assert.Equal(12, Text(d).Y));
        }

        [Fact]
        public void Dpt_refuses_a_slanted_dimension_and_dimensions_of_two_axes()
        {
            Run("Dim 0,0 10,3 5,8 Dim 0,0 10,0 5,5 Dim 0,0 0,10 -4,5");
            Assert.Contains("FENSABEX_DPT 開射的兄調", Run("FENSABEX_DPT #1 5,12"));
            Assert.Contains("FENSABEX_DPT 最 俬的期侘籺分", Run("FENSABEX_DPT #2,#3 5,12"));
            Assert.Equal(8, W(D(1), D(1).Arrowhead1End).Y);
            Assert.Equal(5, W(D(2), D(2).Arrowhead1End).Y);
        }

        // DPT2

        [Fact]
        public void Dpt2_shifts_the_texts_along_the_axis_and_adds_tagged_leaders_outside_the_arrows()
        {
            Run("Dim 0,0 10,0 5,5 Dim 0,12 10,12 5,9");
            Run("D_PT2 #1,#2 14,0");
            Assert.Equal(new[] { new Point3d(14, 5, 0), new Point3d(14, 9, 0) }, Dims.Select(Text));
            Assert.Equal(2, Leaders.Length);
            var leader = Leaders[0];
            Assert.Equal(new Point3d(10, 5, 0), ((LineCurve)leader.Geometry).Line.From);
            Assert.Equal(Doc.Objects.First(o => o.Geometry is LinearDimension).Id, (Guid)leader.Attributes.UserDictionary["FENSABEX_DPT2_DIM_GUID"]);
        }

        [Fact]
        public void Dpt2_drops_the_old_leader_and_adds_none_for_a_text_inside()
        {
            Run("Dim 0,0 10,0 5,5");
            Run("D_PT2 #1 14,5");
            Run("D_PT2 #2 3,5");
            Assert.Empty(Leaders);
            Assert.Equal(new Point3d(3, 5, 0), Text(Dims.Single()));
        }

        // DPT3

        [Fact]
        public void Dpt3_moves_the_nearer_extension_point_to_the_pick()
        {
            Run("Dim 0,0 10,0 5,5 Dim 0,-3 10,-3 5,-8");
            Run("JKKENGT #1,#2 13,2");
            Assert.Equal(new Point3d(13, -3, 0), W(D(2), D(2).ExtensionLine2End));
            Run("JKKENGT #1 -2,0");
            Assert.Equal(new Point3d(-2, 0, 0), W(D(1), D(1).ExtensionLine1End));
            Assert.Equal("15", D(1).PlainText);
            Assert.Equal(new Point3d(5.5, 5, 0), Text(D(1)));
        }

        [Fact]
        public void Dpt3_refuses_a_slanted_dimension()
        {
            Run("Dim 0,0 10,0 5,5 Dim 0,0 10,3 5,8");
            Assert.Contains("JKKENGT 删實中", Run("JKKENGT #1,#2 13,2"));
            Assert.Equal("10", D(1).PlainText);
        }

        // DCOL

        [Fact]
        public void Dcol_gives_the_picked_annotations_the_chosen_colour()
        {
            Run("Dim 0,0 10,0 5,5");
            Doc.Objects.AddText(TextEntity.Create("A", Plane.WorldXY, Doc.DimStyles.Current, false, 0, 0), null);
            Run("FENSABEX_DCOL #1,#2 0,128,255");
            Assert.All(Doc.Objects, o => Assert.Equal(ObjectColorSource.ColorFromObject, o.Attributes.ColorSource));
            Assert.All(Doc.Objects, o => Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), o.Attributes.ObjectColor.ToArgb()));
        }

        [Fact]
        public void Dcol_with_the_colour_dialog_cancelled_changes_nothing()
        {
            Run("Dim 0,0 10,0 5,5");
            Assert.Contains("[Select Color]", Run("FENSABEX_DCOL #1 Esc"));
            Assert.Equal(ObjectColorSource.ColorFromLayer, Obj(1).Attributes.ColorSource);
        }

        // DIMSET

        [Fact]
        public void Dimset_makes_the_chosen_style_current()
        {
            Style("Arch");
            Run("FENSABEX_DIMSET 1=Arch 2");
            Assert.Equal("Arch", Doc.DimStyles.Current.Name);
        }

        // DIMSTY

        [Fact]
        public void Dimsty_adds_a_style_of_the_scale_in_millimetres_and_the_picked_font()
        {
            Run("FENSABEX_DIMSTY 1=Arch 2=10ft 4 1=2 5");
            var ds = Doc.DimStyles.FindName("Arch");
            Assert.Equal(3048, ds.DimensionScale, 6);
            Assert.Equal("Courier New", ds.Font.QuartetName);
            Assert.Equal(1, ds.TextHeight);
            Assert.Equal("Default", Doc.DimStyles.Current.Name);
        }

        [Fact]
        public void Dimsty_refuses_a_taken_name_a_bad_scale_and_a_font_rhino_lacks()
        {
            Assert.Contains("Já existe um Estilo de Cota com este nome: default", Run("FENSABEX_DIMSTY 1=default 2=1 4 1=1 5"));
            Assert.Contains("Escala inválida.", Run("FENSABEX_DIMSTY 1=Arch 2=-1in 4 1=1 5"));
            Assert.Contains("Fonte não encontrada: Sans", Run("FENSABEX_DIMSTY 1=Arch 2=1 4 1=Sans 5"));
            Assert.Equal(1, Doc.DimStyles.Count);
        }

        // REDIM

        [Fact]
        public void Redim_puts_the_text_back_and_deletes_the_leader_at_its_arrow()
        {
            Run("Dim 0,0 10,0 5,5 Dim 0,12 10,12 5,9 Line 10,5 14,5");
            Run("D_PT2 #1,#2 14,5");
            Run("FENSABEX_REDIM #4");
            Assert.Equal(new Point3d(5, 5, 0), Text(D(4)));
            Assert.Equal(new Point3d(14, 9, 0), Text(D(6)));
            Assert.Equal(new Point3d(10, 9, 0), ((LineCurve)Leaders.Single().Geometry).Line.From);
            Assert.Equal(2, Doc.Objects.Count(o => o.Geometry is LineCurve));
        }

        [Fact]
        public void Redim_refuses_a_pick_without_linear_dimensions()
        {
            Doc.Objects.AddText(TextEntity.Create("A", Plane.WorldXY, Doc.DimStyles.Current, false, 0, 0), null);
            Assert.Contains("DIMENSION_LINEAR가 없습니다", Run("FENSABEX_REDIM #1"));
        }

        // MERGEDIMSTYLE

        [Fact]
        public void Mergedimstyle_moves_the_annotations_to_the_target_and_deletes_the_doomed()
        {
            int a = Style("A"), b = Style("B");
            Doc.DimStyles.SetCurrent(b, true);
            Run("Dim 0,0 10,0 5,5 Dim 0,0 10,0 5,8 FENSABEX_MAKE_INVISIBLE #2");
            Doc.DimStyles.SetCurrent(0, true);
            Run("FENSABEX_MERGEDIMSTYLE 1=1 2 5=1 6 9");
            Assert.Equal(Doc.DimStyles[a].Id, D(1).DimensionStyleId);
            Assert.Equal(Doc.DimStyles[a].Id, D(2).DimensionStyleId);
            Assert.True(Doc.DimStyles[b].IsDeleted);
        }

        [Fact]
        public void Mergedimstyle_will_not_merge_a_protected_style()
        {
            Style("A");
            int locked = Style("Rhino_inches");
            Assert.Contains("Control 9 is disabled", Run("FENSABEX_MERGEDIMSTYLE 1=1 2 5=2 6 9"));
            Assert.False(Doc.DimStyles[locked].IsDeleted);
        }
    }
}

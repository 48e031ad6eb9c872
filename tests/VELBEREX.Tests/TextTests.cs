using System.Linq;
using Rhino;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VELBEREX.Tests
{
    public class TextTests : PlugInTest
    {
        TextEntity[] Texts => Doc.Objects.Select(o => o.Geometry).OfType<TextEntity>().ToArray();
        string[] Contents => Texts.Select(t => t.PlainText).ToArray();
        Curve[] Curves => Doc.Objects.Select(o => o.Geometry).OfType<Curve>().ToArray();

        [Fact]
        public void Text_tile_runs_its_command()
        {
            Assert.Contains("Ø 를 붙일 문자 선택", Run("FENSABEX_TEXT 9"));
        }

        [Fact]
        public void Text_catalog_names_registered_commands()
        {
            for (int tile = 1; tile <= 9; tile++)
                Assert.DoesNotContain("Unknown command", Run("FENSABEX_TEXT " + tile));
        }

        [Fact]
        public void Text_option_adds_an_alias_and_skips_one_taken()
        {
            CommandAliasList.Add("L", "_Line");
            string printed = Run("FENSABEX_TEXT 10 9=pi 2=L 10 11");
            Assert.Equal("_FENSABEX_PI", CommandAliasList.GetMacro("pi"));
            Assert.Equal("_Line", CommandAliasList.GetMacro("L"));
            Assert.Contains("FENSABEX_TE ", printed.Split('\n').Single(l => l.Contains("_Line")));
        }

        [Fact]
        public void Ttt_adds_a_text_of_the_typed_or_default_height()
        {
            Run("FENSABEX_TTT 2.5 1=abc _Enter 1,1");
            Doc.ModelUnitSystem = UnitSystem.Meters;
            Run("FENSABEX_TTT _Enter 1=x _Enter 0,0");
            Run("FENSABEX_TTT 3 1=\" \" _Enter 5,5");
            Assert.Equal(new[] { "abc", "x" }, Contents);
            Assert.Equal(new Point3d(1, 1, 0), Texts[0].Plane.Origin);
            Assert.Equal(new[] { 2.5, 0.1 }, Texts.Select(t => t.TextHeight));
        }

        [Fact]
        public void Te_replaces_in_the_texts_that_contain_it()
        {
            Run("Text \"Hello A\" 0,0 Text Other 0,5");
            Run("FENSABEX_TE all 1=Hello 2=Bye _Enter");
            Assert.Equal(new[] { "Bye A", "Other" }, Contents);
            Assert.Contains("disabled", Run("FENSABEX_TE all 1= 3 4"));
            Assert.Equal(new[] { "Bye A", "Other" }, Contents);
        }

        [Fact]
        public void Tgm_sets_background_and_custom_masks_and_removes_them()
        {
            Run("Text A 0,0 Text B 0,5 Line 0,0 1,1");
            Run("FENSABEX_TGM #1 1");
            Run("FENSABEX_TGM #2 2 255,0,0");
            Assert.True(Texts[0].MaskEnabled && Texts[0].MaskUsesViewportColor);
            Assert.True(Texts[1].MaskEnabled && !Texts[1].MaskUsesViewportColor);
            Assert.Equal(255, Texts[1].MaskColor.R);
            Assert.Equal(0, Texts[1].MaskColor.G);

            Assert.Contains("not accepted", Run("FENSABEX_TGM #3"));
            Run("FENSABEX_TGM #1,#2 3");
            Assert.All(Texts, t => Assert.False(t.MaskEnabled));
        }

        [Fact]
        public void Ta_sets_the_justification_keeping_each_centre()
        {
            Run("Text ABCD 0,0 Text XY 10,0 2");
            var centres = Texts.Select(t => t.GetBoundingBox(true).Center).ToArray();
            Run("FENSABEX_TA 5 all");
            Assert.All(Texts, t => Assert.Equal(TextJustification.MiddleCenter, t.Justification));
            Assert.Equal(new Point3d(1.2, 0.5, 0), Texts[0].Plane.Origin);
            Assert.Equal(centres, Texts.Select(t => t.GetBoundingBox(true).Center));

            Assert.Contains("キャンセル", Run("FENSABEX_TA 10"));
            Assert.All(Texts, t => Assert.Equal(TextJustification.MiddleCenter, t.Justification));
        }

        [Fact]
        public void Tb_frames_each_text_in_the_chosen_shape()
        {
            Run("Text ABCD 0,0");
            Run("FENSABEX_TB #1 1=1.1 2");
            var box = Curves.Single().GetBoundingBox(true);
            Assert.Equal(-0.252, box.Min.X, 9);
            Assert.Equal(1.105, box.Max.Y, 9);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Doc.Objects.Last().Attributes.ObjectColor.ToArgb());

            Run("FENSABEX_TB #1 1=1 15");
            var twice = Curves.Skip(1).Cast<NurbsCurve>().ToArray();
            Assert.Equal(new[] { 5, 5 }, twice.Select(c => c.Points.Count));
            Assert.Equal(-0.395, twice[1].GetBoundingBox(true).Min.X, 9);
        }

        [Fact]
        public void Tb_keeps_the_scale_when_it_cannot_read_one()
        {
            Run("Text ABCD 0,0");
            Run("FENSABEX_TB #1 1=2 2");
            Assert.Contains("abc", Run("FENSABEX_TB #1 1=abc 2"));
            Assert.Equal(Curves[0].GetBoundingBox(true).Min, Curves[1].GetBoundingBox(true).Min);
            Assert.Equal(-1.44, Curves[1].GetBoundingBox(true).Min.X, 9);
            Assert.Contains("キャンセル", Run("FENSABEX_TB #1 16"));
            Assert.Equal(2, Curves.Length);
        }

        [Fact]
        public void Tj_joins_texts_keeping_lines_or_as_one_line()
        {
            Run("Text AB 0,0 Text CD 0,-2");
            Run("FENSABEX_TJ #1 #2 _Enter _Enter 10,0");
            Assert.Equal(new[] { "AB\nCD" }, Contents);
            Assert.Equal(new Point3d(10, 0, 0), Texts[0].Plane.Origin);

            Run("Text EF 0,5");
            Run("FENSABEX_TJ #3 #4 _Enter OneLine 20,0");
            Assert.Equal(new[] { "AB CD EF" }, Contents);
        }

        [Fact]
        public void Tj_cancelled_shows_the_texts_again()
        {
            Run("Text AB 0,0 Text CD 0,-2");
            Assert.Contains("not accepted", Run("FENSABEX_TJ #1 #1 #2 Esc"));
            Assert.Equal(new[] { "AB", "CD" }, Contents);
            Assert.All(Doc.Objects, o => Assert.Equal(ObjectMode.Normal, o.Attributes.Mode));
        }

        [Fact]
        public void Tsw_swaps_two_texts_and_needs_a_second_one()
        {
            Run("Text A1 0,0 Text B2 0,5");
            Run("FENSABEX_TSW #1 #2");
            Assert.Equal(new[] { "B2", "A1" }, Contents);
            Run("FENSABEX_TSW #1 _Enter");
            Assert.Equal(new[] { "B2", "A1" }, Contents);
        }

        [Fact]
        public void Ass_steps_the_first_number_keeping_its_padding()
        {
            Run("Text No009-x7 0,0 Text 0 0,5 Text none 0,9");
            Run("FENSABEX_ASS _Enter #1 #3 _Enter");
            Assert.Equal("No010-x7", Contents[0]);
            Assert.Contains("\"0\"", Run("FENSABEX_ASS Minus #2 #1 _Enter"));
            Assert.Equal(new[] { "No009-x7", "0", "none" }, Contents);
        }

        [Fact]
        public void Pi_puts_the_diameter_sign_once()
        {
            Run("Text 20 0,0 Text Ø30 0,5");
            Run("FENSABEX_PI all");
            Assert.Equal(new[] { "Ø20", "Ø30" }, Contents);
        }
    }
}

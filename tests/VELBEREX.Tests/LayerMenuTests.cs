using System;
using System.IO;
using System.Linq;
using System.Text;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Xunit;

namespace VELBEREX.Tests
{
    public class LayerMenuTests : PlugInTest
    {
        static string Folder => Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents", "VELBEREX");
        static string Slots => Path.Combine(Folder, "Layers");
        static string Options => Path.Combine(Folder, "Config", "FENSABEX_MAKELAYER_CFG.TXT");

        public LayerMenuTests()
        {
            if (Directory.Exists(Slots)) Directory.Delete(Slots, true);
            if (File.Exists(Options)) File.Delete(Options);
        }

        Layer Find(string path) => Doc.Layers.FirstOrDefault(l => !l.IsDeleted && l.FullPath == path);
        string LayerOf(int serial) => LayerOf(Obj((uint)serial));
        static string Slot1 => File.ReadAllText(Path.Combine(Slots, "ドキュメント1.csv"));

        [Fact]
        public void Layer_menu_cell_runs_its_command()
        {
            Assert.Contains("Command: _FENSABEX_ON", Run("FENSABEX_LAYER 5"));
        }

        [Fact]
        public void Every_layer_menu_cell_names_a_registered_command()
        {
            for (int cell = 1; cell <= 11; cell++)
                Assert.DoesNotContain("Unknown command", Run("FENSABEX_LAYER " + cell));
        }

        [Fact]
        public void Layer_options_add_rename_and_delete_aliases_and_skip_a_clash()
        {
            Run("FENSABEX_LAYER 12 1=sla 5=on 12 13");
            Assert.Equal("_FENSABEX_SLA", CommandAliasList.GetMacro("sla"));
            Run("Line 0,0 1,0 Layer A sla #1");
            Assert.Equal(0, Doc.Layers.CurrentLayerIndex);

            string printed = Run("FENSABEX_LAYER 12 1=s 2=on 5= 12 13");
            Assert.Contains(printed.Split('\n'), l => l.TrimStart().StartsWith("FENSABEX_OLA") && l.Contains("on") && l.Contains("_FENSABEX_ON"));
            Assert.Equal(new[] { "s" }, CommandAliasList.GetNames());
            Assert.Equal("_FENSABEX_SLA", CommandAliasList.GetMacro("s"));

            Run("FENSABEX_LAYER 12 1=S 12 13");
            Assert.Equal("_FENSABEX_SLA", CommandAliasList.GetMacro("s"));
        }

        [Fact]
        public void AddLayer_renames_the_top_level_layer_of_the_picked_objects()
        {
            Run("Layer A::B Line 0,0 1,0 Layer C");
            string printed = Run("FENSABEX_AddLayer 1=P 2=X _Enter #1");
            Assert.Contains("이름 변경: A → P_A_X", printed);
            Assert.Equal("P_A_X::B", LayerOf(1));
            Assert.Contains("Undo records: 1", Run("List"));
        }

        [Fact]
        public void AddLayer_merges_into_an_existing_sibling_and_leaves_its_current_layer()
        {
            Run("Layer A::B Line 0,0 1,0 Layer A Line 0,1 1,1 Layer P_A");
            Run("Layer A::B");
            string printed = Run("FENSABEX_AddLayer 1=P _Enter #2");
            Assert.Contains("병합: A → P_A (객체 2개 이동)", printed);
            Assert.Equal("P_A", LayerOf(1));
            Assert.Null(Find("A"));
            Assert.Null(Find("A::B"));
            Assert.Equal(0, Doc.Layers.CurrentLayerIndex);
        }

        [Fact]
        public void AddLayer_refuses_a_layer_separator_and_an_empty_pair()
        {
            Run("Layer A Line 0,0 1,0");
            string printed = Run("FENSABEX_AddLayer _Enter 1=P:: _Enter 1= 2=:: _Enter Esc");
            Assert.Equal(3, printed.Split("The default button is disabled.").Length - 1);
            Assert.NotNull(Find("A"));
            Assert.Contains("Undo records: 0", Run("List"));
        }

        [Fact]
        public void MergeLayer_moves_the_objects_of_the_chosen_trees_to_the_target_and_deletes_them()
        {
            Run("Layer E Line 0,0 1,0 Layer F::G Line 0,1 1,1 Layer F Line 0,2 1,2");
            string printed = Run("FENSABEX_MergeLayer 1=2 2 5=2 6 _Enter");
            Assert.Contains("Moved 2 object(s) to the target layer.", printed);
            Assert.True(new[] { 1, 2, 3 }.All(n => LayerOf(n) == "E"));
            Assert.Null(Find("F"));
            Assert.Null(Find("F::G"));
            Assert.Equal("E", Doc.Layers[Doc.Layers.CurrentLayerIndex].FullPath);
        }

        [Fact]
        public void MergeLayer_keeps_the_parents_of_a_target_inside_a_merged_tree()
        {
            Run("Layer F::G Line 0,1 1,1 Layer F Line 0,2 1,2 Layer E");
            string printed = Run("FENSABEX_MergeLayer 1=4 2 5=3 6 _Enter");
            Assert.DoesNotContain("Could not delete layer", printed);
            Assert.Equal("F::G", LayerOf(2));
            Assert.NotNull(Find("F"));
        }

        [Fact]
        public void MergeLayer_needs_a_target_and_a_layer_to_merge()
        {
            Run("Layer E Line 0,0 1,0 Layer F");
            string printed = Run("FENSABEX_MergeLayer _Enter 1=1 2 _Enter Esc");
            Assert.Equal(2, printed.Split("The default button is disabled.").Length - 1);
            Assert.NotNull(Find("F"));
        }

        [Fact]
        public void MakeLayer_creates_items_in_a_slot_and_refuses_a_name_it_holds()
        {
            Run("FENSABEX_MakeLayer Create 1 1=WALL 2 255,0,0 3 Dashed 5 0.5 6=DOOR 16");
            Assert.Equal("DOOR,,,,\nWALL,#FF0000,Dashed,,0.5\n", Slot1.Replace("\r", ""));
            Assert.Equal(5, Directory.GetFiles(Slots).Length);

            string printed = Run("FENSABEX_MakeLayer Create 1 1=wall 16");
            Assert.Contains("[MakeLayer] 同名の項目があるため追加しません: wall", printed);
            Assert.Equal(2, Slot1.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void MakeLayer_applies_an_item_as_a_layer_of_the_picked_objects()
        {
            Run("Line 0,0 1,0 Line 0,1 1,1");
            Run("FENSABEX_MakeLayer Create 1 1=WALL 2 255,0,0 3 Dashed 4 #00FF00 5 Hairline 16");
            Run("FENSABEX_MakeLayer Apply 1 1=1 #2");
            var wall = Find("WALL");
            Assert.Equal("WALL", LayerOf(2));
            Assert.Equal("Default", LayerOf(1));
            Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), wall.Color.ToArgb());
            Assert.Equal("Dashed", Doc.Linetypes[wall.LinetypeIndex].Name);
            Assert.Equal(System.Drawing.Color.FromArgb(0, 255, 0).ToArgb(), wall.PlotColor.ToArgb());
            Assert.Equal(0.0001, wall.PlotWeight);
        }

        [Fact]
        public void MakeLayer_edit_renames_the_item_and_its_layer()
        {
            Run("Line 0,0 1,0 FENSABEX_MakeLayer Create 1 1=WALL 16 FENSABEX_MakeLayer Apply 1 1=1 #1");
            string printed = Run("FENSABEX_MakeLayer Edit 1 1=1 1=WALL2 2 0,0,255 6");
            Assert.Contains("3 Button: (なし)", printed);
            Assert.Equal("WALL2,#0000FF,,,\n", Slot1.Replace("\r", ""));
            Assert.Equal("WALL2", LayerOf(1));
            Assert.Equal(255, Find("WALL2").Color.B);
        }

        [Fact]
        public void MakeLayer_keep_rule_fixes_the_drawn_colour_and_linetype_on_the_object()
        {
            Run("Layer A FENSABEX_MakeLayer Create 1 1=WALL 2 255,0,0 16");
            Doc.Layers[1].Color = System.Drawing.Color.FromArgb(1, 2, 3);
            Doc.Layers[1].LinetypeIndex = Doc.Linetypes.Find("Dots");
            Run("Line 0,0 1,0");
            Directory.CreateDirectory(Path.GetDirectoryName(Options));
            File.WriteAllText(Options, "COLOR=Keep\r\nLINETYPE=Keep\r\n");
            Run("FENSABEX_MakeLayer Apply 1 1=1 #1");
            var a = Doc.Objects.First().Attributes;
            Assert.Equal("WALL", LayerOf(1));
            Assert.Equal(ObjectColorSource.ColorFromObject, a.ColorSource);
            Assert.Equal(3, a.ObjectColor.B);
            Assert.Equal(ObjectLinetypeSource.LinetypeFromObject, a.LinetypeSource);
            Assert.Equal(Doc.Linetypes.Find("Dots"), a.LinetypeIndex);
        }

        [Fact]
        public void MakeLayer_reads_a_damaged_options_file_as_the_defaults()
        {
            Run("Layer A FENSABEX_MakeLayer Create 1 1=WALL 16 Line 0,0 1,0");
            Directory.CreateDirectory(Path.GetDirectoryName(Options));
            File.WriteAllText(Options, "COLOR=Keep\r\nLINETYPE=Sometimes\r\n");
            string printed = Run("FENSABEX_MakeLayer Apply 1 1=1 #1");
            Assert.Contains("[MakeLayer] Options file is damaged; the defaults are used.", printed);
            Assert.Equal(ObjectColorSource.ColorFromLayer, Doc.Objects.First().Attributes.ColorSource);
        }

        [Fact]
        public void MakeLayer_fills_up_to_five_slots_and_uses_only_the_first_five()
        {
            Directory.CreateDirectory(Slots);
            File.WriteAllText(Path.Combine(Slots, "a.csv"), "A1,,,,\n", Encoding.UTF8);
            File.WriteAllText(Path.Combine(Slots, "b.csv"), "", Encoding.UTF8);
            string printed = Run("FENSABEX_MakeLayer Apply");
            Assert.Equal(5, Directory.GetFiles(Slots).Length);
            Assert.Contains("3 Button: ドキュメント1", printed);
            Assert.DoesNotContain("ドキュメント4", printed);

            File.WriteAllText(Path.Combine(Slots, "c.csv"), "", Encoding.UTF8);
            File.WriteAllText(Path.Combine(Slots, "d.csv"), "", Encoding.UTF8);
            printed = Run("FENSABEX_MakeLayer Apply");
            Assert.Contains("CsvStore: 7 CSV file(s) found; ignoring 2 extra file(s).", printed);
            Assert.Contains("5 Button: ドキュメント1", printed);
        }
    }
}

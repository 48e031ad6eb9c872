using System;
using System.IO;
using System.Linq;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using Rhino.Geometry;
using Host = RhinoHost.Host;
using Line = Rhino.Geometry.Line;
using Xunit;

namespace VELBEREX.Tests
{
    public class BlockTests : PlugInTest
    {
        InstanceDefinition Def(string name) => Doc.InstanceDefinitions.Find(name);
        static Line[] Lines(InstanceDefinition d) => d.GetObjects().Select(o => o.Geometry).OfType<LineCurve>().Select(c => c.Line).ToArray();
        static Point3d At(RhinoObject o) => ((InstanceObject)o).InsertionPoint;

        /// <summary>Block Chair of the lines 0,0-10,0 and 0,0-0,5, based at their box centre 5,2.5: parts #3 #4, instance #5.</summary>
        void Chair() => Run("Line 0,0 10,0 Line 0,0 0,5 FENSABEX_FB all 1=Chair _Enter");

        /// <summary>Chair, then block Room of the Chair instance and the line 20,0-30,0: parts #7 (Chair) #8, instance #9.</summary>
        void Room()
        {
            Chair();
            Run("Line 20,0 30,0 FENSABEX_FB #5,#6 1=Room _Enter");
        }

        /// <summary>Saves the document as lib.3dm in the block warehouse's folder, then opens a new document.</summary>
        Rhino.RhinoDoc Library()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "VELBEREX", "Blocks");
            Directory.CreateDirectory(folder);
            Run("SaveAs \"" + Path.Combine(folder, "lib.3dm") + "\"");
            return Host.NewDocument();
        }

        // BLOCK menu

        [Fact]
        public void Block_menu_tile_runs_its_command()
        {
            Assert.Contains("Select blocks to label with their names", Run("FENSABEX_BLOCK 7"));
        }

        [Fact]
        public void Every_block_menu_tile_names_a_registered_command()
        {
            for (int tile = 1; tile <= 11; tile++)
                Assert.DoesNotContain("Unknown command", Run("FENSABEX_BLOCK " + tile));
        }

        [Fact]
        public void Block_menu_label_registers_an_alias()
        {
            Run("FENSABEX_BLOCK 12 1=bc _Enter 13");
            Assert.Equal("_FENSABEX_C0", CommandAliasList.GetMacro("bc"));
        }

        // ADDBL menu and its four commands

        [Fact]
        public void Addbl_tile_runs_its_command()
        {
            Assert.Contains("Select objects to add to a block definition", Run("FENSABEX_ADDBL 1"));
        }

        [Fact]
        public void Add_block_object_moves_loose_objects_into_the_definition_space()
        {
            Chair();
            Run("Line 20,0 20,9 FENSABEX_ADD_BLOCK_OBJECT #6 #5");
            Assert.Null(Obj(6));
            Assert.Contains(new Line(new Point3d(15, -2.5, 0), new Point3d(15, 6.5, 0)), Lines(Def("Chair")));
        }

        [Fact]
        public void Add_block_object_skips_blocks_among_the_loose_objects()
        {
            Chair();
            Assert.Contains("No loose objects to add.", Run("FENSABEX_ADD_BLOCK_OBJECT #5"));
            Assert.Equal(2, Def("Chair").ObjectCount);
        }

        [Fact]
        public void Erase_block_object_erases_only_the_picked_piece_of_its_block()
        {
            Chair();
            Run("Line 20,0 30,0 Line 20,0 20,5 FENSABEX_FB #6,#7 1=Table _Enter FENSABEX_ERASE_BLOCK_OBJECT #10/#9 1");
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(5, -2.5, 0)) }, Lines(Def("Table")));
            Assert.Equal(2, Def("Chair").ObjectCount);
        }

        [Fact]
        public void Erase_block_object_erases_the_whole_nested_block()
        {
            Room();
            Run("FENSABEX_ERASE_BLOCK_OBJECT #9/#3 2");
            Assert.Equal(new[] { new Line(new Point3d(5, -2.5, 0), new Point3d(15, -2.5, 0)) }, Lines(Def("Room")));
            Assert.Single(Def("Room").GetObjects());
            Assert.Equal(2, Def("Chair").ObjectCount);
        }

        [Fact]
        public void A_nested_block_picked_as_the_piece_is_taken_whole()
        {
            Room();
            Assert.Contains("the whole nested block is used", Run("FENSABEX_ERASE_BLOCK_OBJECT #9/#7"));
            Assert.Single(Def("Room").GetObjects());
        }

        [Fact]
        public void Erase_whole_block_on_a_piece_of_the_picked_block_erases_that_piece_only()
        {
            Chair();
            Run("FENSABEX_ERASE_BLOCK_OBJECT #5/#3 2");
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(-5, 2.5, 0)) }, Lines(Def("Chair")));
        }

        [Fact]
        public void Erase_block_object_erases_only_the_picked_nested_block()
        {
            Chair();
            Doc.Objects.AddInstanceObject(Def("Chair").Index, Transform.Translation(50, 0, 0));
            Run("FENSABEX_FB all 1=Room _Enter FENSABEX_ERASE_BLOCK_OBJECT #9/#7");
            Assert.Single(Def("Room").GetObjects());
        }

        [Fact]
        public void Erase_block_object_erases_from_the_clone_of_a_block_of_named_pieces()
        {
            Run("Line 0,0 10,0 Line 0,0 0,5");
            foreach (var o in Doc.Objects) o.Attributes.Name = "leg";
            Run("FENSABEX_FB all 1=Chair _Enter FENSABEX_CLB #5 _Enter 0,0 FENSABEX_ERASE_BLOCK_OBJECT #8/#6 1");
            Assert.Equal(2, Def("Chair").ObjectCount);
            Assert.Equal(1, Def("Chair-").ObjectCount);
        }

        [Fact]
        public void Out_block_object_places_a_copy_of_the_piece_with_move()
        {
            Chair();
            Run("FENSABEX_OUT_BLOCK_OBJECT #5/#3 1 0,-20");
            var copy = Doc.Objects.Single(o => o.Geometry is LineCurve);
            Assert.Equal(new Line(new Point3d(-5, -20, 0), new Point3d(5, -20, 0)), ((LineCurve)copy.Geometry).Line);
            Assert.Equal("OUT_", copy.Attributes.Name);
            Assert.Equal(2, Def("Chair").ObjectCount);
        }

        [Fact]
        public void Out_block_object_cancelled_at_the_target_leaves_nothing()
        {
            Chair();
            Run("FENSABEX_OUT_BLOCK_OBJECT #5/#3 1 Esc");
            Assert.Single(Doc.Objects);
        }

        [Fact]
        public void Pieces_of_a_one_object_block_are_refused()
        {
            Run("Line 0,0 10,0 FENSABEX_FB #1 1=Bar _Enter");
            Assert.Contains("only one object", Run("FENSABEX_OUT_BLOCK_OBJECT #3/#2"));
            Assert.Single(Doc.Objects);
        }

        [Fact]
        public void Move_block_object_moves_the_piece_inside_the_definition()
        {
            Chair();
            Run("FENSABEX_MOVE_BLOCK_OBJECT #5/#4 1 0,10");
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(5, -2.5, 0)), new Line(new Point3d(-5, 5, 0), new Point3d(-5, 10, 0)) },
                Lines(Def("Chair")));
        }

        [Fact]
        public void Move_whole_block_on_a_piece_of_the_picked_block_moves_that_piece_only()
        {
            Chair();
            Run("FENSABEX_MOVE_BLOCK_OBJECT #5/#4 2 0,10");
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(5, -2.5, 0)), new Line(new Point3d(-5, 5, 0), new Point3d(-5, 10, 0)) },
                Lines(Def("Chair")));
        }

        // CHB, CIB, BED

        [Fact]
        public void Chb_replaces_instances_by_the_template_and_skips_those_of_it()
        {
            Chair();
            string printed = Run("Rectangle 20,0 24,4 FENSABEX_FB #6 1=Table _Enter FENSABEX_CHB #8 #5,#8");
            Assert.Equal("Table", ((InstanceObject)Obj(5)).InstanceDefinition.Name);
            Assert.Equal(new Point3d(5, 2.5, 0), At(Obj(5)));
            Assert.Contains("replaced: 1, already the template (skipped): 1", printed);
        }

        [Fact]
        public void Cib_adds_circles_at_block_base_points_on_its_layer()
        {
            Chair();
            Run("FENSABEX_CIB _Enter #5");
            var circle = Doc.Objects.Single(o => o.Geometry is ArcCurve);
            Assert.Equal("0-FENSABEX-CIB-CHECK", LayerOf(circle));
            Assert.Equal(new Point3d(5, 2.5, 0), ((ArcCurve)circle.Geometry).Arc.Center);
            Assert.Equal(Math.Sqrt(125) / 4, ((ArcCurve)circle.Geometry).Arc.Radius, 9);
        }

        [Fact]
        public void Cib_deletes_all_or_picked_objects_of_its_layer_and_needs_the_layer()
        {
            Chair();
            Assert.Contains("does not exist", Run("FENSABEX_CIB Delete"));
            Run("FENSABEX_CIB _Enter #5 FENSABEX_CIB _Enter #5 Line 0,0 1,1");
            Assert.Contains("Object #8 is not accepted here.", Run("FENSABEX_CIB Delete Select #8"));
            Run("FENSABEX_CIB Delete Select #6");
            Assert.Single(Doc.Objects, o => o.Geometry is ArcCurve);
            Run("FENSABEX_CIB Delete _Enter _Enter");
            Assert.DoesNotContain(Doc.Objects, o => o.Geometry is ArcCurve);
            Assert.NotNull(Obj(8));
        }

        [Fact]
        public void Bed_writes_each_block_name_below_it()
        {
            Chair();
            Run("FENSABEX_BED #5");
            var label = Doc.Objects.Single(o => o.Geometry is TextEntity);
            var text = (TextEntity)label.Geometry;
            Assert.Equal("0-FENSABEX-BED-TEXT", LayerOf(label));
            Assert.Equal(new Point3d(5, -300, 0), text.Plane.Origin);
            Assert.Equal(50, text.TextHeight);
        }

        // BNAME, CLB, BLOCK_WAREHOUSE

        [Fact]
        public void Bname_renames_the_definition_and_refuses_taken_names_and_bad_characters()
        {
            Chair();
            string printed = Run("Rectangle 20,0 24,4 FENSABEX_FB #6 1=Table _Enter FENSABEX_BNAME #8 2=Chair _Enter 2=a/b _Enter 2=Desk _Enter");
            Assert.Contains("A block with this name already exists.", printed);
            Assert.Contains("Invalid character: '/'", printed);
            Assert.Null(Def("Table"));
            Assert.Equal("Desk", ((InstanceObject)Obj(8)).InstanceDefinition.Name);
        }

        [Fact]
        public void Clb_clones_the_block_and_places_the_clone_with_move()
        {
            Chair();
            Run("FENSABEX_CLB #5 _Enter 30,30");
            var clone = Doc.Objects.OfType<InstanceObject>().Single(o => o.InstanceDefinition.Name == "Chair-");
            Assert.Equal(new Point3d(30, 30, 0), clone.InsertionPoint);
            Assert.Equal("Copy of Chair", clone.InstanceDefinition.Description);
            Assert.Equal(Lines(Def("Chair")), Lines(clone.InstanceDefinition));
        }

        [Fact]
        public void Clb_cancelled_at_the_target_removes_the_clone_and_its_definition()
        {
            Chair();
            Run("FENSABEX_CLB #5 _Enter Esc");
            Assert.Single(Doc.Objects);
            Assert.Null(Def("Chair-"));
        }

        [Fact]
        public void Clb_proposes_a_free_name_and_refuses_a_taken_one()
        {
            Chair();
            Run("FENSABEX_CLB #5 _Enter 0,0");
            Assert.Contains("TextBox: Chair--", Run("FENSABEX_CLB #5 2=Chair- _Enter Esc"));
            Assert.Equal(2, Doc.InstanceDefinitions.Count);
        }

        [Fact]
        public void Block_warehouse_inserts_a_definition_of_a_saved_file()
        {
            Chair();
            var doc = Library();
            Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 3 40,40");
            var chair = doc.InstanceDefinitions.Find("Chair");
            Assert.Equal("From: lib.3dm", chair.Description);
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(5, -2.5, 0)), new Line(new Point3d(-5, -2.5, 0), new Point3d(-5, 2.5, 0)) }, Lines(chair));
            Assert.Equal(new Point3d(40, 40, 0), At(doc.Objects.Single()));
            Assert.Contains("already exists in this document", Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 3"));
        }

        [Fact]
        public void Block_warehouse_cancelled_at_the_target_leaves_no_instance()
        {
            Chair();
            var doc = Library();
            Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 3 Esc");
            Assert.Empty(doc.Objects);
        }

        [Fact]
        public void Block_warehouse_scales_the_instance_from_the_file_units()
        {
            Chair();
            Doc.ModelUnitSystem = Rhino.UnitSystem.Meters;
            var doc = Library();
            Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 3 0,0");
            Assert.Equal(new Point3d(1000, 0, 0), ((InstanceObject)doc.Objects.Single()).InstanceXform * new Point3d(1, 0, 0));
        }

        [Fact]
        public void Block_warehouse_puts_the_parts_on_the_document_layer_of_their_path()
        {
            Run("Layer Furn");
            Chair();
            var doc = Library();
            Run("Layer Other Layer Default FENSABEX_BLOCK_WAREHOUSE 2=lib 3 0,0");
            Assert.All(doc.InstanceDefinitions.Find("Chair").GetObjects(), o => Assert.Equal("Furn", doc.Layers[o.Attributes.LayerIndex].FullPath));
        }

        [Fact]
        public void Block_warehouse_brings_in_the_nested_definition()
        {
            Room();
            var doc = Library();
            Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 7 0,0");
            Assert.Equal("Chair", ((InstanceObject)doc.InstanceDefinitions.Find("Room").GetObjects()[0]).InstanceDefinition?.Name);
        }

        [Fact]
        public void Block_warehouse_purge_deletes_the_unused_dim_styles_but_the_current_one()
        {
            Chair();
            var doc = Library();
            doc.DimStyles.Add(new DimensionStyle { Name = "Used" }, false);
            doc.DimStyles.Add(new DimensionStyle { Name = "Unused" }, false);
            doc.Objects.AddText(TextEntity.Create("A", Plane.WorldXY, doc.DimStyles.FindName("Used"), false, 0, 0), null);
            Assert.Contains("Unused text and dim styles deleted: 1", Run("FENSABEX_BLOCK_WAREHOUSE 2=lib 3 0,0"));
            Assert.Null(doc.DimStyles.FindName("Unused"));
        }

        // BI, C0, BX, FB

        [Fact]
        public void Bi_moves_the_base_point_and_keeps_the_geometry_and_the_blocks_that_nest_it()
        {
            Room();
            var extra = Doc.Objects.AddInstanceObject(Def("Chair").Index, Transform.Translation(50, 0, 0));
            var twice = Doc.Objects.AddInstanceObject(Def("Chair").Index, Transform.Translation(80, 0, 0) * Transform.Scale(Point3d.Origin, 2));
            Run("FENSABEX_BI #10 45,0");
            Assert.Equal(new Point3d(45, 0, 0), At(Doc.Objects.FindId(extra)));
            Assert.Equal(new Point3d(70, 0, 0), At(Doc.Objects.FindId(twice)));
            Assert.Contains(new Line(new Point3d(0, -2.5, 0), new Point3d(10, -2.5, 0)), Lines(Def("Chair")));
            Assert.Equal(new Point3d(15, 2.5, 0), At(Obj(9)));
        }

        [Fact]
        public void C0_puts_the_definition_objects_on_the_instance_layer_by_layer()
        {
            Run("Line 0,0 10,0 Line 0,0 0,5 Layer Furniture FENSABEX_FB #1,#2 1=Chair _Enter FENSABEX_C0 #5 2");
            Assert.All(Def("Chair").GetObjects(), o => Assert.Equal("Furniture", LayerOf(o)));
            Assert.All(Def("Chair").GetObjects(), o => Assert.Equal(ObjectColorSource.ColorFromLayer, o.Attributes.ColorSource));
        }

        [Fact]
        public void C0_by_block_puts_nested_definition_objects_on_the_default_layer()
        {
            Run("Layer Furniture");
            Room();
            Run("FENSABEX_C0 #9 1");
            Assert.All(Def("Chair").GetObjects().Concat(Def("Room").GetObjects()), o =>
            {
                Assert.Equal("Default", LayerOf(o));
                Assert.Equal(ObjectColorSource.ColorFromParent, o.Attributes.ColorSource);
            });
        }

        [Fact]
        public void Bx_explode_top_keeps_the_nested_blocks()
        {
            Room();
            Run("FENSABEX_BX #9 1");
            Assert.Equal(new[] { "Chair" }, Doc.Objects.OfType<InstanceObject>().Select(o => o.InstanceDefinition.Name));
            Assert.Equal(new Point3d(5, 2.5, 0), Doc.Objects.OfType<InstanceObject>().Single().InsertionPoint);
            Assert.Single(Doc.Objects, o => o.Geometry is LineCurve);
        }

        [Fact]
        public void Bx_explode_fully_opens_the_nested_blocks_and_is_off_without_them()
        {
            Room();
            Run("FENSABEX_BX #9 2");
            Assert.Empty(Doc.Objects.OfType<InstanceObject>());
            Assert.Equal(3, Doc.Objects.Count(o => o.Geometry is LineCurve));
            Run("Line 40,0 50,0 Line 40,0 40,5 FENSABEX_FB #13,#14 1=Bench _Enter");
            Assert.Contains("Control 2 is disabled.", Run("FENSABEX_BX #" + Doc.Objects.OfType<InstanceObject>().Single().RuntimeSerialNumber + " 2"));
        }

        [Fact]
        public void Fb_replaces_the_objects_by_an_instance_of_a_new_block()
        {
            Chair();
            Assert.Null(Obj(1));
            Assert.Equal(new Point3d(5, 2.5, 0), At(Obj(5)));
            Assert.Equal(new[] { new Line(new Point3d(-5, -2.5, 0), new Point3d(5, -2.5, 0)), new Line(new Point3d(-5, -2.5, 0), new Point3d(-5, 2.5, 0)) },
                Lines(Def("Chair")));
        }

        [Fact]
        public void Fb_takes_the_name_from_a_picked_text_and_a_picked_base_point()
        {
            Run("Text \"Lamp\" 50,50 Line 0,0 10,0 FENSABEX_FB #2 4 2 #1 _Enter 0,0");
            Assert.Equal(new Point3d(0, 0, 0), At(Doc.Objects.OfType<InstanceObject>().Single()));
            Assert.NotNull(Def("Lamp"));
        }

        [Fact]
        public void Fb_refuses_a_taken_name()
        {
            Chair();
            Assert.Contains("Já existe um bloco com o nome \"Chair\".", Run("Line 0,0 1,1 FENSABEX_FB #6 1=Chair _Enter 1=Stool _Enter"));
            Assert.NotNull(Def("Stool"));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VELBEREX.Tests
{
    public class InvisibleLockGroupWppTests : PlugInTest
    {
        /// <summary>Lines #1, #2 on Default and #3 on A; A is current.</summary>
        void ThreeLines() => Run("Line 0,0 1,0 Line 0,1 1,1 Layer A Line 0,2 1,2");

        ObjectMode Mode(uint n) => Obj(n).Attributes.Mode;
        Layer Layer(string name) => Doc.Layers.First(l => l.FullPath == name);
        int LiveGroups => Enumerable.Range(0, Doc.Groups.Count).Count(i => !Doc.Groups.FindIndex(i).IsDeleted);
        Hatch[] Masks => Doc.Objects.Where(o => o.Geometry is Hatch).Select(o => (Hatch)o.Geometry).ToArray();
        RhinoObject[] MaskObjects => Doc.Objects.Where(o => o.Geometry is Hatch).ToArray();

        static string WppConfig => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            "Documents", "VELBEREX", "Config", "FENSABEX_WPP_CFG.TXT");

        static void NoWppConfig() { if (File.Exists(WppConfig)) File.Delete(WppConfig); }

        // INVISIBLE

        [Fact]
        public void Invisible_dialog_hides_the_pick_then_asks_to_show_all()
        {
            ThreeLines();
            Run("FENSABEX_INVISIBLE 1 #1,#3");
            Assert.Equal(ObjectMode.Hidden, Mode(1));
            Assert.Equal(ObjectMode.Hidden, Mode(3));
            Assert.Contains("即將顯示 2 個隱藏物件", Run("FENSABEX_INVISIBLE 4 2"));
        }

        [Fact]
        public void Invisible_dialog_stays_open_when_there_is_nothing_to_show()
        {
            ThreeLines();
            string printed = Run("FENSABEX_INVISIBLE 2 1 #2");
            Assert.Contains("此檔案沒有任何隱藏物件", printed);
            Assert.Equal(ObjectMode.Hidden, Mode(2));
        }

        [Fact]
        public void Make_invisible_opens_hidden_and_locked_layers_for_the_pick_and_puts_them_back()
        {
            ThreeLines();
            Run("Layer B FENSABEX_OFF #1 _Enter FENSABEX_LLA #3 _Enter");
            Run("FENSABEX_MAKE_INVISIBLE #1,#3");
            Assert.Equal(ObjectMode.Hidden, Mode(1));
            Assert.Equal(ObjectMode.Hidden, Mode(3));
            Assert.False(Layer("Default").IsVisible);
            Assert.True(Layer("A").IsLocked);
            Assert.Equal(ObjectMode.Normal, Mode(2));
        }

        [Fact]
        public void Visible_1_shows_only_the_picked_hidden_objects()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_INVISIBLE #1,#2");
            string printed = Run("FENSABEX_VISIBLE 3 1 #2,#3");
            Assert.Contains("Number must be smaller than or equal to 2", printed);
            Assert.Contains("1 個物件已顯示", printed);
            Assert.Equal(ObjectMode.Hidden, Mode(1));
            Assert.Equal(ObjectMode.Normal, Mode(2));
        }

        [Fact]
        public void Visible_2_keeps_everything_hidden_unless_confirmed()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_INVISIBLE #1,#2");
            Run("FENSABEX_VISIBLE 2 Cancel");
            Assert.Equal(ObjectMode.Hidden, Mode(1));
            Run("FENSABEX_VISIBLE 2 Confirm");
            Assert.Equal(ObjectMode.Normal, Mode(1));
            Assert.Equal(ObjectMode.Normal, Mode(2));
        }

        // LOCK

        [Fact]
        public void Lock_dialog_locks_the_pick_then_unlocks_all_after_yes()
        {
            ThreeLines();
            Run("FENSABEX_LOCK 1 #1,#2");
            Assert.Equal(ObjectMode.Locked, Mode(1));
            Assert.Equal(ObjectMode.Locked, Mode(2));
            Run("FENSABEX_LOCK 4 2 예");
            Assert.All(Doc.Objects, o => Assert.Equal(ObjectMode.Normal, o.Attributes.Mode));
        }

        [Fact]
        public void Make_lock_keeps_hidden_objects_hidden()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_INVISIBLE #2");
            Run("FENSABEX_MAKE_LOCK #1,#3");
            Assert.Equal(ObjectMode.Locked, Mode(1));
            Assert.Equal(ObjectMode.Hidden, Mode(2));
            Assert.Equal(ObjectMode.Locked, Mode(3));
        }

        [Fact]
        public void Unlock_1_unlocks_the_picked_and_2_stops_at_no()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_LOCK #1,#2");
            Assert.Contains("1개의 객체 LOCK이 해제되었습니다", Run("FENSABEX_UNLOCK 1 #1"));
            Assert.Equal(ObjectMode.Normal, Mode(1));
            Assert.Contains("취소되었습니다", Run("FENSABEX_UNLOCK 2 아니오"));
            Assert.Equal(ObjectMode.Locked, Mode(2));
        }

        // GROUP

        [Fact]
        public void Group_dialog_groups_the_pick_then_ungroups_all_after_confirm()
        {
            ThreeLines();
            Run("FENSABEX_GROUP 1 #1,#3");
            Assert.Equal(new uint[] { 1, 3 }, Doc.Groups.GroupMembers(0).Select(o => o.RuntimeSerialNumber));
            Run("FENSABEX_GROUP 4 2 Confirm");
            Assert.Equal(0, LiveGroups);
        }

        [Fact]
        public void Make_group_takes_hidden_objects_and_selects_the_members()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_INVISIBLE #1");
            string printed = Run("FENSABEX_MAKE_GROUP #1,#2");
            Assert.Contains("2 個物件已聯組(群組索引 0)", printed);
            Assert.Equal(ObjectMode.Hidden, Mode(1));
            Assert.Equal(new[] { 0 }, Obj(2).Attributes.GetGroupList());
            Assert.True(Obj(2).IsSelected(false) > 0);
        }

        [Fact]
        public void Ungroup_1_deletes_only_the_groups_of_the_picked_objects()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_GROUP #1,#2 SelNone FENSABEX_MAKE_GROUP #3 SelNone Line 5,5 6,6 FENSABEX_MAKE_INVISIBLE #4");
            Assert.Contains("選取的物件沒有屬於任何聯組", Run("FENSABEX_UNGROUP 1 #4"));
            Run("FENSABEX_UNGROUP 1 #1");
            Assert.True(Doc.Groups.FindIndex(0).IsDeleted);
            Assert.False(Doc.Groups.FindIndex(1).IsDeleted);
            Assert.Equal(ObjectMode.Hidden, Mode(4));
        }

        [Fact]
        public void Ungroup_with_no_groups_says_so()
        {
            ThreeLines();
            Assert.Contains("此檔案沒有任何聯組", Run("FENSABEX_UNGROUP 2"));
        }

        [Fact]
        public void Ungroup_2_takes_enter_as_its_prompt_asks()
        {
            ThreeLines();
            Run("FENSABEX_MAKE_GROUP #1,#2 SelNone");
            Run("FENSABEX_UNGROUP 2 Esc");
            Assert.Equal(1, LiveGroups);
            Run("FENSABEX_UNGROUP 2 _Enter");
            Assert.Equal(0, LiveGroups);
        }

        // WPP

        [Fact]
        public void Wpp_dialog_saves_the_swatch_colour_then_makes_masks_in_it()
        {
            NoWppConfig();
            Run("Rectangle 0,0 10,10");
            Run("FENSABEX_WPP 1 10,20,30 3 #1");
            Assert.Contains("MAKE_R=10", File.ReadAllText(WppConfig));
            var mask = MaskObjects.Single();
            Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30), mask.Attributes.ObjectColor);
            Assert.Equal("1", mask.Attributes.GetUserString("FENSABEX_WPP"));
            Run("FENSABEX_WPP_MAKE #1");
            Assert.All(MaskObjects, m => Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30), m.Attributes.ObjectColor));
        }

        [Fact]
        public void Wpp_make_masks_closed_curves_in_white_below_the_curve()
        {
            NoWppConfig();
            Run("Rectangle 0,0 10,10 Line 0,0 5,5");
            Assert.Contains("Object #2 is not accepted here.", Run("FENSABEX_WPP_MAKE #2"));
            Run("FENSABEX_WPP_MAKE #1");
            var mask = MaskObjects.Single();
            Assert.Equal("Solid", Doc.HatchPatterns[Masks.Single().PatternIndex].Name);
            Assert.Equal(System.Drawing.Color.White, mask.Attributes.ObjectColor);
            Assert.Equal(mask.Attributes.DisplayOrder + 1, Obj(1).Attributes.DisplayOrder);
        }

        [Fact]
        public void Wpp_make_clamps_and_skips_comments_in_the_config_file()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(WppConfig));
            File.WriteAllText(WppConfig, "# MAKE_R=0\nMAKE_R=300\nMAKE_G=-5\nMAKE_B=7\n");
            Run("Rectangle 0,0 10,10 FENSABEX_WPP_MAKE #1");
            Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 7), MaskObjects.Single().Attributes.ObjectColor);
            NoWppConfig();
        }

        [Fact]
        public void Wpp_del_deletes_picked_masks_only()
        {
            Run("Rectangle 0,0 10,10 Rectangle 20,0 30,10 FENSABEX_WPP_MAKE #1,#2");
            Assert.Contains("Object #1 is not accepted here.", Run("FENSABEX_WPP_DEL #1"));
            Run("FENSABEX_WPP_DEL #3");
            Assert.Single(MaskObjects);
            Assert.NotNull(Obj(1));
        }

        [Fact]
        public void Wpp_front_puts_the_picked_objects_above_the_masks_in_pick_order()
        {
            Run("Rectangle 0,0 10,10 FENSABEX_WPP_MAKE #1 Line 0,0 5,5 Line 0,5 5,0");
            int top = MaskObjects.Single().Attributes.DisplayOrder;
            Run("FENSABEX_WPP_FRONT #4,#3,#2");
            Assert.Equal(top, MaskObjects.Single().Attributes.DisplayOrder);
            Assert.Equal(top + 1, Obj(4).Attributes.DisplayOrder);
            Assert.Equal(top + 2, Obj(3).Attributes.DisplayOrder);
        }

        [Fact]
        public void Wpp_front_without_masks_counts_from_the_highest_order()
        {
            Run("Line 0,0 5,5 Line 0,5 5,0");
            var a = Obj(1).Attributes.Duplicate();
            a.DisplayOrder = 7;
            Doc.Objects.ModifyAttributes(Obj(1), a, true);
            Run("FENSABEX_WPP_FRONT #2");
            Assert.Equal(8, Obj(2).Attributes.DisplayOrder);
        }
    }
}

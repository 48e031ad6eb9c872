using System.Linq;
using Xunit;

namespace VELBEREX.Tests
{
    public class LayerVisibilityTests : PlugInTest
    {
        /// <summary>Lines #1 on Default, #2 on A, #3 on B; B is current.</summary>
        void ThreeLayers() => Run("Line 0,0 1,0 Layer A Line 0,1 1,1 Layer B Line 0,2 1,2");

        bool Visible(string name) => Doc.Layers.First(l => l.FullPath == name).IsVisible;
        bool Locked(string name) => Doc.Layers.First(l => l.FullPath == name).IsLocked;
        string Current => Doc.Layers[Doc.Layers.CurrentLayerIndex].FullPath;

        [Fact]
        public void Ola_makes_the_picked_layer_current_and_hides_the_others()
        {
            ThreeLayers();
            Run("FENSABEX_OLA #2");
            Assert.Equal("A", Current);
            Assert.True(Visible("A"));
            Assert.False(Visible("Default"));
            Assert.False(Visible("B"));
        }

        [Fact]
        public void Ola_takes_the_preselected_object_without_a_pick()
        {
            ThreeLayers();
            Run("SelLast");
            Run("FENSABEX_OLA");
            Assert.Equal("B", Current);
            Assert.False(Visible("A"));
            Assert.Empty(Doc.Objects.GetSelectedObjects(false, false));
        }

        [Fact]
        public void Ola_keeps_the_layers_of_every_preselected_object_and_their_parents()
        {
            Run("Line 0,0 1,0 Layer A::B Line 0,1 1,1 Layer C");
            Run("SelAll");
            Run("FENSABEX_OLA");
            Assert.True(Visible("Default") && Visible("A") && Visible("A::B"));
            Assert.False(Visible("C"));
        }

        [Fact]
        public void On_shows_every_layer()
        {
            ThreeLayers();
            Run("FENSABEX_OLA #3");
            Run("FENSABEX_ON");
            Assert.All(Doc.Layers, l => Assert.True(l.IsVisible));
        }

        [Fact]
        public void Sla_makes_the_picked_layer_current_only()
        {
            ThreeLayers();
            Run("FENSABEX_SLA #1");
            Assert.Equal("Default", Current);
            Assert.True(Visible("A") && Visible("B"));
        }

        [Fact]
        public void Sla_without_a_pick_cancels()
        {
            ThreeLayers();
            Assert.Contains("현재 레이어로 지정할 객체 선택", Run("FENSABEX_SLA _Enter"));
            Assert.Equal("B", Current);
        }

        [Fact]
        public void Lla_locks_picked_layers_and_skips_the_current_one()
        {
            ThreeLayers();
            string printed = Run("FENSABEX_LLA #1 #3 _Enter");
            Assert.True(Locked("Default"));
            Assert.False(Locked("B"));
            Assert.Contains("현재 레이어는 잠글 수 없어 건너뜁니다.", printed);
        }

        [Fact]
        public void Ula_unlocks_the_layers_chosen_in_its_dialog()
        {
            ThreeLayers();
            Run("FENSABEX_LLA #1 #2 _Enter");
            string printed = Run("FENSABEX_ULA 1=2 2");
            Assert.Contains("1 GridView: 1 A | 2 Default", printed);
            Assert.True(Locked("A"));
            Assert.False(Locked("Default"));
        }

        [Fact]
        public void Ula_with_nothing_locked_says_so_and_opens_no_dialog()
        {
            ThreeLayers();
            string printed = Run("FENSABEX_ULA");
            Assert.Contains("잠긴 레이어가 없습니다.", printed);
            Assert.DoesNotContain("GridView", printed);
        }

        [Fact]
        public void All_unlocks_every_layer()
        {
            ThreeLayers();
            Run("FENSABEX_LLA #1 #2 _Enter");
            Run("FENSABEX_ALL");
            Assert.All(Doc.Layers, l => Assert.False(l.IsLocked));
        }

        [Fact]
        public void Leo_flips_every_layer_but_the_current_one()
        {
            ThreeLayers();
            Run("FENSABEX_OFF #1 _Enter");
            Run("FENSABEX_LEO");
            Assert.True(Visible("Default"));
            Assert.False(Visible("A"));
            Assert.True(Visible("B"));
        }

        [Fact]
        public void Off_hides_picked_layers_and_skips_the_current_one()
        {
            ThreeLayers();
            string printed = Run("FENSABEX_OFF #2 #3 _Enter");
            Assert.False(Visible("A"));
            Assert.True(Visible("B"));
            Assert.Contains("현재 레이어는 숨길 수 없어 건너뜁니다.", printed);
        }
    }
}

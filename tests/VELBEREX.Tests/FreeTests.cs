using System.Linq;
using Rhino.ApplicationSettings;
using Xunit;

namespace VELBEREX.Tests
{
    public class FreeTests : PlugInTest
    {
        [Fact]
        public void Free_category_button_opens_its_menu_whose_tile_runs()
        {
            Assert.Contains("FENSABEX_CSS: select objects to center", Run("JKKFREE 1 5"));
        }

        [Fact]
        public void Every_free_category_opens_a_registered_menu()
        {
            for (int button = 1; button <= 5; button++)
                Assert.DoesNotContain("Unknown command", Run("JKKFREE " + button));
        }

        [Fact]
        public void Free_option_registers_an_alias_that_opens_the_menu()
        {
            Run("JKKFREE 7 1=jm 6 8");
            Assert.Equal("! _FENSABEX_MODIFY", CommandAliasList.GetMacro("jm"));
            Assert.Contains("[FENSABEX_MODIFY]", Run("jm"));
        }

        [Fact]
        public void Free_reset_asks_then_deletes_only_the_menu_aliases()
        {
            CommandAliasList.Add("L", "_Line");
            Run("JKKFREE 7 1=jm 2=jl 6 8");
            Run("JKKFREE 6 cancel 8");
            Assert.Equal(3, CommandAliasList.GetNames().Length);

            string printed = Run("JKKFREE 6 ok ok 8");
            Assert.Contains("2개의 사용자", printed);
            Assert.Equal(new[] { "L" }, CommandAliasList.GetNames());
        }

        [Fact]
        public void Free_cancel_and_Esc_close_the_menu_without_running_a_category()
        {
            string printed = Run("JKKFREE 8 Line 0,0 1,0 JKKFREE Esc Line 0,1 1,1");
            Assert.Contains("집캐드 Free: 8", printed);
            Assert.Contains("집캐드 Free: Esc", printed);
            Assert.Equal(2, Doc.Objects.Count());
        }

        [Fact]
        public void Free_option_renames_and_clears_its_alias_and_skips_a_taken_label()
        {
            CommandAliasList.Add("L", "_Line");
            Run("JKKFREE 7 1=jm 2=jl 6 8");
            string printed = Run("JKKFREE 7 1=m 2=L 6 8");
            Assert.Contains("FENSABEX_LAYER", printed.Split('\n').Single(l => l.Contains("(_Line)")));
            Assert.Equal(new[] { "jl", "L", "m" }, CommandAliasList.GetNames().OrderBy(n => n.ToLowerInvariant()));

            Run("JKKFREE 7 1= 2= 6 8");
            Assert.Equal(new[] { "L" }, CommandAliasList.GetNames());
        }
    }
}

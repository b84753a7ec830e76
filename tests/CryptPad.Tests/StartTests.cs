/*
 * Checks the window of a fresh start and that settings survive a restart. For the second test the
 * parent runs the code twice with the phases change and check. Both runs must exit with code 0,
 * and the output of the second run is shown if it fails.
 */
using Xunit;

namespace CryptPad.Tests {
    public class StartTests : Child {
        [Fact]
        public void J1_StartsUntitledAndEmpty() {
            if (Start()) {
                return;
            }
            // These are the title, empty body and status fields 1 and 4 of a new unsaved document.
            Assert.Equal("Untitled - CryptPad", Pad.Text);
            Assert.Equal("", Pad.txtBody.Text);
            Assert.Equal("Line: 1 Char: 1", Status(1));
            Assert.Equal("UTF-8 (ASCII)", Status(4));
        }

        [Fact]
        public void J19_J20_SettingsAreKeptAcrossRuns() {
            if (IsParent) {
                Assert.True(0 == Run("change").ExitCode, "first run");
                Result second = Run("check");
                Assert.True(0 == second.ExitCode, second.Output);
                return;
            }
            System.Windows.Forms.MenuItem before = (System.Windows.Forms.MenuItem)Get(Pad, "menuViewBefore");
            if ("change" == Phase) {
                // The change run first asserts the values it toggles, so the false values of the
                // check run show that the toggles were kept.
                Assert.True(Pad.txtBody.WordWrap && before.Checked);
                Menu("menuFormatWordWrap");
                Menu("menuViewBefore");
                Pad.Bounds = new System.Drawing.Rectangle(40, 50, 600, 300);
                //  As the Font and Color dialogs of the Format menu end.
                Set("CurrentFont", new System.Drawing.Font("DejaVu Sans Mono", 14F));
                Set("FontColor", System.Drawing.Color.DarkRed);
                return;
            }
            Assert.False(Pad.txtBody.WordWrap);
            Assert.False(before.Checked);
            // statusStripLabel2 must be hidden after the changes of the first run.
            Assert.False(((System.Windows.Forms.ToolStripStatusLabel)Get(Pad, "statusStripLabel2")).Visible);
            Assert.Equal(new System.Drawing.Rectangle(40, 50, 600, 300), Pad.Bounds);
            Assert.Equal(14F, Pad.txtBody.Font.Size);
            // Colours are compared by ARGB, since Color equality also compares whether a colour is
            // named, and the restored colour might not carry the name DarkRed.
            Assert.Equal(System.Drawing.Color.DarkRed.ToArgb(), Pad.txtBody.ForeColor.ToArgb());
        }

        static void Set(string property, object value) {
            // Writes a non-public instance property of the shared Pad by reflection, where the
            // Font and Color dialogs would otherwise set it.
            typeof(global::CryptPad.CryptPad).GetProperty(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Pad, value);
        }
    }
}

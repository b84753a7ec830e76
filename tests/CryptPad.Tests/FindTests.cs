/*
 * Drives the Find and Replace dialogs by writing into their boxes, ticking their check boxes and
 * pressing buttons by caption, then checks selection, text and Messages. The pad keeps the open
 * dialog in find_Form or replace_Form. Cancel clears that reference, and opening Replace clears
 * the Find one. RightClick sends raw mouse messages so that a box's context menu opens as it would
 * under a real click.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CryptPad.Tests {
    public class FindTests : Child {
        static void Set(Form dialog, string box, string text) {
            ((TextBox)Get(dialog, box)).Text = text;
        }

        static void Check(Form dialog, string box, bool on) {
            ((CheckBox)Get(dialog, box)).Checked = on;
        }

        //  A right-click on the box (WM_RBUTTONDOWN, WM_RBUTTONUP); picks ITEM of the menu it opened.
        static void RightClick(Form dialog, string box, string menu, string item) {
            // Messages 0x0204 and 0x0205 are the button down and up. wParam 2 is MK_RBUTTON, and
            // lParam packs x=5 in the low word and y=5 in the high word, a point inside the box.
            Send((Control)Get(dialog, box), 0x0204, 2, 5 | 5 << 16);
            Send((Control)Get(dialog, box), 0x0205, 0, 5 | 5 << 16);
            // The menu must already be showing before its item is clicked.
            Assert.True(((ContextMenuStrip)Get(dialog, menu)).Visible);
            ((ToolStripMenuItem)Get(dialog, item)).PerformClick();
        }

        [Fact]
        public void J13_FindNextAndPrevious() {
            if (Start()) {
                return;
            }
            Body("one two One");
            // With no search text, Find Next opens the Find dialog, whose button stays disabled
            // until something is typed.
            Menu("menuEditFindNext");
            Form find = Pad.find_Form;
            Assert.IsType<global::CryptPad.Find>(find);
            Assert.False(((Button)Get(find, "buttonFindNext")).Enabled);
            Set(find, "textFind", "one");
            // The search ignores case here: the first match is at 0, Find Next then reaches "One"
            // at 8, and Find Previous returns to 0.
            Press(find, "Find Next");
            Assert.Equal(0, Pad.txtBody.SelectionStart);
            Assert.Equal(3, Pad.txtBody.SelectionLength);
            Menu("menuEditFindNext");
            Assert.Equal(8, Pad.txtBody.SelectionStart);
            Menu("menuEditFindPrevious");
            Assert.Equal(0, Pad.txtBody.SelectionStart);
            // With Match Case on, the search starts after the "one" already selected at 0 and
            // finds no other, so the selection stays.
            Check(find, "checkBoxMatchCase", true);
            Press(find, "Find Next");
            Assert.Equal("Cannot find \"one\"!", Messages.Last());
            Assert.Equal(0, Pad.txtBody.SelectionStart);
            Set(find, "textFind", "t.o");
            Check(find, "checkBoxRegEx", true);
            Press(find, "Find Next");
            Assert.Equal("two", Pad.txtBody.SelectedText);
            // Cancel drops the dialog, yet reopening Find shows the last pattern and the regex
            // setting again.
            Press(find, "Cancel");
            Assert.Null(Pad.find_Form);
            Menu("menuEditFind");
            Assert.Equal("t.o", ((TextBox)Get(Pad.find_Form, "textFind")).Text);
            Assert.True(((CheckBox)Get(Pad.find_Form, "checkBoxRegEx")).Checked);
        }

        [Fact]
        public void J13_EscapesAndBadPatterns() {
            if (Start()) {
                return;
            }
            // Offsets in this text: the tab is at 1, the backslash at 3, c at 4, CR at 5 and LF at
            // 6.
            Body("a\tb\\c\r\nd");
            Menu("menuEditFind");
            Form find = Pad.find_Form;
            // The box holds literal backslash sequences. Without regex, \\ means one backslash and
            // \r and \n mean the line-end characters, so the match covers 4 characters from offset
            // 3.
            Set(find, "textFind", "\\\\c\\r\\n");
            Press(find, "Find Next");
            Assert.Equal(3, Pad.txtBody.SelectionStart);
            Assert.Equal(4, Pad.txtBody.SelectionLength);
            // "(" fails to parse, and the exception is reported.
            Set(find, "textFind", "(");
            Check(find, "checkBoxRegEx", true);
            Press(find, "Find Next");
            Assert.StartsWith("Regex Exception: ", Messages.Last());
            // "x*" parses but can match empty text, and it gets a different refusal.
            Set(find, "textFind", "x*");
            Press(find, "Find Next");
            Assert.StartsWith("Incorrect or incomplete Regex pattern:", Messages.Last());
        }

        [Fact]
        public void J14_ReplaceAndReplaceAll() {
            if (Start()) {
                return;
            }
            Body("Cat cat CAT\r\n");
            Menu("menuEditFind");
            Menu("menuEditReplace");
            // Opening Replace closes the Find dialog.
            Assert.Null(Pad.find_Form);
            Form replace = Pad.replace_Form;
            Set(replace, "textFind", "cat");
            Set(replace, "textReplace", "dog");
            Check(replace, "checkBoxMatchCase", true);
            // The first Replace only selects the case-matching "cat" at 4. The second replaces it.
            Press(replace, "Replace");
            Assert.Equal("Cat cat CAT\r\n", Pad.txtBody.Text);
            Assert.Equal(4, Pad.txtBody.SelectionStart);
            Press(replace, "Replace");
            Assert.Equal("Cat dog CAT\r\n", Pad.txtBody.Text);
            Check(replace, "checkBoxMatchCase", false);
            // Without Match Case, Replace All turns all three spellings into "dog".
            Press(replace, "Replace All");
            Assert.Equal("dog dog dog\r\n", Pad.txtBody.Text);
            Set(replace, "textFind", "d(o)g");
            Set(replace, "textReplace", "$1");
            Check(replace, "checkBoxRegEx", true);
            // With regex on, $1 stands for the captured "o".
            Press(replace, "Replace All");
            Assert.Equal("o o o\r\n", Pad.txtBody.Text);
            Set(replace, "textFind", " ");
            // Even without regex, the replacement's \t escape becomes a real tab.
            Set(replace, "textReplace", "\\t");
            Check(replace, "checkBoxRegEx", false);
            Press(replace, "Replace All");
            Assert.Equal("o\to\to\r\n", Pad.txtBody.Text);
            Set(replace, "textFind", "o\\r\\n");
            Set(replace, "textReplace", "!");
            // "o\r\n" matches only at the end, and a single replacement is reported as selected.
            Press(replace, "Replace All");
            Assert.Equal("o\to\t!", Pad.txtBody.Text);
            Assert.Equal("Selected the only replacement.", Messages.Last());
            Set(replace, "textFind", "z");
            Press(replace, "Replace All");
            Assert.Equal("Cannot find \"z\"!", Messages.Last());
        }

        [Fact]
        public void J14_PatternListAndContextMenus() {
            if (Start()) {
                return;
            }
            Body("a\tb");
            Menu("menuEditReplace");
            Form replace = Pad.replace_Form;
            TextBox find = (TextBox)Get(replace, "textFind");
            ComboBox patterns = (ComboBox)Get(replace, "comboBoxPatterns");
            Check(replace, "checkBoxRegEx", true);
            // The call runs the handler as if the find box had just gained focus. With regex on,
            // it fills comboBoxPatterns.
            typeof(Replace).GetMethod("textFind_Enter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(replace, new object[] { null, null });
            Assert.Contains(". Any character", patterns.Items.Cast<string>());
            // Choosing an entry writes its pattern into the find box and resets the combo to its
            // prompt.
            patterns.SelectedIndex = patterns.Items.IndexOf(@"\t Tab");
            Assert.Equal(@"\t", find.Text);
            Assert.Equal("Insert a search pattern.", patterns.Text);
            Check(replace, "checkBoxRegEx", false);
            find.SelectAll();
            // With regex off, Copy from the find box's menu turns the escape \t into a real tab on
            // the clipboard.
            RightClick(replace, "textFind", "contextMenuStripFind", "toolStripMenuCopy");
            Assert.Equal("\t", Clipboard.GetText());
            Clipboard.SetText("x\ny");
            // Paste into the replace box turns the real newline back into the escape \n.
            RightClick(replace, "textReplace", "contextMenuStripReplace", "toolStripReplaceMenuPaste");
            Assert.Equal(@"x\ny", ((TextBox)Get(replace, "textReplace")).Text);
        }
    }
}

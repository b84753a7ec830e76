/*
 * Exercises the pad's Edit and Tools commands with xUnit facts that drive the live form through
 * the helpers inherited from Child. Each fact first calls Start and returns as soon as it yields
 * true. Where a file is involved, that branch is where the file on disk is checked, after the
 * other branch has edited and saved it. The other branch seeds txtBody and queues dialog answers
 * with Reply before the menu command that needs them. It then asserts on text, selection, menu
 * enablement and the recorded Messages.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace CryptPad.Tests {
    public class EditTests : Child {
        //  As the menu bar does when the Edit menu opens.
        static void OpenEditMenu() {
            // Reflection reaches the non-public OnPopup of the Edit menu's MenuItem and raises its
            // Popup event, so the handler recomputes which items are enabled. Tests call this
            // after changing the selection and before reading Enabled; otherwise they would read
            // the states left from the previous popup.
            typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get(Pad, "menuEdit"), new object[] { EventArgs.Empty });
        }

        [Fact]
        public void J8_QuickCryptEncryptsAndDecryptsInPlace() {
            if (Start()) {
                return;
            }
            Body("Plain words, 42!");
            // The answer is queued before the command that asks for it. The second QuickCrypt,
            // given the same password, must turn the ciphertext back into the exact original,
            // punctuation and digits included.
            Reply("key>OK");
            Menu("menuToolsQuickCrypt");
            string encrypted = Pad.txtBody.Text;
            Assert.StartsWith("~!@#$", encrypted);
            Assert.DoesNotContain("Plain", encrypted);
            Reply("key>OK");
            Menu("menuToolsQuickCrypt");
            Assert.Equal("Plain words, 42!", Pad.txtBody.Text);
        }

        [Fact]
        public void J8_EmptyPasswordLeavesTheTextPlain() {
            if (Start()) {
                return;
            }
            Body("Plain");
            // An empty password answered with OK leaves the text as it was and keeps no encryption
            // state: encryption_string stays null and the checksum stays 0.
            Reply(">OK");
            Menu("menuToolsQuickCrypt");
            Assert.Equal("Plain", Pad.txtBody.Text);
            Assert.Null(Pad.encryption_string);
            Assert.Equal(0u, Pad.encryption_checksum);
        }

        [Fact]
        public void J9_PasswordInsertsSixteenRandomCharacters() {
            if (Start()) {
                return;
            }
            // Each Password command inserts 16 alphanumerics at the caret, so a second one makes
            // 32. Comparing the second half with the first checks that the two draws differ.
            Menu("menuToolsPassword");
            string first = Pad.txtBody.Text;
            Assert.Matches("^[0-9A-Za-z]{16}$", first);
            Menu("menuToolsPassword");
            Assert.Matches("^[0-9A-Za-z]{32}$", Pad.txtBody.Text);
            Assert.NotEqual(first, Pad.txtBody.Text.Substring(16));
        }

        [Fact]
        public void J10_EditMenuWorksOnTheSelection() {
            if (Start()) {
                return;
            }
            Body("hello world");
            OpenEditMenu();
            // With no selection, the selection-bound items are off while Transpose, which works at
            // a caret, is on. Selecting (6,5), which is "world", flips both.
            Assert.False(Enabled("menuEditCut") || Enabled("menuEditCopy") || Enabled("menuEditDelete"));
            Assert.True(Enabled("menuEditTranspose"));
            Pad.txtBody.Select(6, 5);
            OpenEditMenu();
            Assert.True(Enabled("menuEditCut") && Enabled("menuEditCopy") && Enabled("menuEditUppercase"));
            Assert.False(Enabled("menuEditTranspose"));
            // Cutting "world" leaves "hello ". Two pastes then append it twice, giving 16
            // characters, all of which SelectAll covers.
            Menu("menuEditCut");
            Assert.Equal("hello ", Pad.txtBody.Text);
            Menu("menuEditPaste");
            Menu("menuEditPaste");
            Assert.Equal("hello worldworld", Pad.txtBody.Text);
            Menu("menuEditSelectAll");
            Assert.Equal(16, Pad.txtBody.SelectionLength);
            Menu("menuEditDelete");
            Assert.Equal("", Pad.txtBody.Text);
            // Deleting everything still counts as a change.
            Assert.True(Pad.txtBody.Modified);
        }

        [Fact]
        public void J10_UndoRevertsTheLastEditAndRedoesIt() {
            string file = File("u.txt", "alpha beta\r\ngamma\r\n");
            if (Start(file)) {
                Assert.Equal("alpha beta\r\ngamma\r\n", System.IO.File.ReadAllText(file));
                return;
            }
            Assert.False(Pad.txtBody.CanUndo);
            // "alpha beta" takes 10 characters and its CRLF 2 more, so (12,5) selects "gamma".
            Pad.txtBody.Select(12, 5);
            Menu("menuEditDelete");
            Menu("menuEditUndo");
            Assert.Equal("alpha beta\r\ngamma\r\n", Pad.txtBody.Text);
            // Undo puts the deleted text back and leaves it selected.
            Assert.Equal("gamma", Pad.txtBody.SelectedText);
            // Offset 17 is just after "gamma", before its CRLF.
            Pad.txtBody.Select(17, 0);
            Type("xyz");
            Assert.Equal("alpha beta\r\ngammaxyz\r\n", Pad.txtBody.Text);
            Menu("menuEditUndo");
            Assert.Equal("alpha beta\r\ngamma\r\n", Pad.txtBody.Text);
            // A second Undo redoes the typing, so Undo toggles a single step.
            Menu("menuEditUndo");
            Assert.Equal("alpha beta\r\ngammaxyz\r\n", Pad.txtBody.Text);
            // A third Undo returns to the text as opened, so the save writes the same content the
            // Start branch expects to find unchanged.
            Menu("menuEditUndo");
            Menu("menuFileSave");
        }

        [Fact]
        public void J10_ReadOnlyTurnsEditingOff() {
            string file = File("locked.txt", "text\r\n");
            // "DO" and "READONLY" go to Start ahead of the file. With them, copying stays
            // available while every command that changes text, including Undo, is off.
            if (Start("DO", "READONLY", file)) {
                return;
            }
            Pad.txtBody.SelectAll();
            OpenEditMenu();
            Assert.True(Enabled("menuEditCopy"));
            Assert.False(Enabled("menuEditCut") || Enabled("menuEditDelete") || Enabled("menuEditUppercase") || Enabled("menuEditUndo"));
        }

        [Fact]
        public void J11_ChangesCaseAndTransposes() {
            if (Start()) {
                return;
            }
            // The text is 13 characters long, and after each case change the whole of it stays
            // selected.
            Body("the QUICK fox");
            Pad.txtBody.SelectAll();
            Menu("menuEditUppercase");
            Assert.Equal("THE QUICK FOX", Pad.txtBody.Text);
            Assert.Equal(13, Pad.txtBody.SelectionLength);
            Menu("menuEditLowercase");
            Assert.Equal("the quick fox", Pad.txtBody.Text);
            Menu("menuEditCapitalize");
            Assert.Equal("The Quick Fox", Pad.txtBody.Text);
            // The caret at 2 sits between the 'h' and 'e' of "The". Transpose swaps those two to
            // give "Teh" and leaves the caret where it was, with nothing selected.
            Pad.txtBody.Select(2, 0);
            Menu("menuEditTranspose");
            Assert.Equal("Teh Quick Fox", Pad.txtBody.Text);
            Assert.Equal(2, Pad.txtBody.SelectionStart);
            Assert.Equal(0, Pad.txtBody.SelectionLength);
        }

        [Fact]
        public void J12_InsertsTheDateAndTime() {
            if (Start()) {
                return;
            }
            //  ISO 8601 whatever the culture: th-TH counts years in the Buddhist era.
            foreach (string culture in new[] { "en-US", "th-TH" }) {
                // Changing the thread culture changes how culture-aware formatting would render
                // the date. The invariant ParseExact below fails unless the text is exactly
                // yyyy-MM-dd HH:mm in Gregorian years.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
                Body("");
                Menu("menuEditTimeDate");
                DateTime inserted = DateTime.ParseExact(Pad.txtBody.Text, "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                // The inserted time has no seconds, so a window of up to two minutes absorbs the
                // dropped seconds and a minute rollover.
                Assert.InRange(DateTime.Now - inserted, TimeSpan.Zero, TimeSpan.FromMinutes(2));
            }
        }

        [Fact]
        public void J15_GoesToALine() {
            if (Start()) {
                return;
            }
            Body("one\r\ntwo\r\nthree\r\nfour\r\nfive");
            Reply("3>OK");
            Menu("menuEditGoTo");
            Assert.Equal(10, Pad.txtBody.SelectionStart);
            // Status panel 1 reports the caret as 1-based line and character.
            Assert.StartsWith("Line: 3 Char: 1", Status(1));
            Reply("9>OK");
            Reply("OK");
            Reply("Cancel");
            Menu("menuEditGoTo");
            Assert.Equal("The line number must be from 1 to 5!", Messages.Last());
            Assert.Equal(10, Pad.txtBody.SelectionStart);
        }

        [Fact]
        public void J16_FindsNonAsciiTheLongestLineAndAnsiBlanks() {
            if (Start()) {
                return;
            }
            // é sits at offset 2. "longest line" runs from 6 to 18, so Long puts the caret at its
            // end. The no-break space U+00A0 sits at 21.
            Body("ab\u00e9c\r\nlongest line\r\nx\u00a0y\r\n");
            Menu("menuToolsASCII");
            Assert.Equal(2, Pad.txtBody.SelectionStart);
            Menu("menuToolsLong");
            Assert.Equal(18, Pad.txtBody.SelectionStart);
            Pad.txtBody.Select(0, 0);
            // Searching from the start, Ctrl replaces the no-break space with the visible escape
            // \xA0 and selects it. The next search begins after it and finds nothing.
            Menu("menuToolsCtrl");
            Assert.Equal("ab\u00e9c\r\nlongest line\r\nx\\xA0y\r\n", Pad.txtBody.Text);
            Assert.Equal("\\xA0", Pad.txtBody.SelectedText);
            Menu("menuToolsCtrl");
            Assert.Equal("No ANSI Blank found!", Messages.Last());
            Pad.txtBody.Select(0, 0);
            // The first ASCII run selects é again. The second searches on from there and reports
            // that nothing is left.
            Menu("menuToolsASCII");
            Menu("menuToolsASCII");
            Assert.Equal("No non-ASCII characters found!", Messages.Last());
            // When every line is empty, Long lands on the first one, at offset 0.
            Body("\r\n\r\n");
            Pad.txtBody.Select(2, 0);
            Menu("menuToolsLong");
            Assert.Equal(0, Pad.txtBody.SelectionStart);
        }

        [Fact]
        public void J17_LineEndTools() {
            if (Start()) {
                return;
            }
            Body("a\rb\nc\r\n");
            // Each Dangle run turns one lone line end into a visible escape: the lone CR first,
            // then the lone LF. The CRLF pair is left alone, so the third run finds nothing.
            Menu("menuToolsDangle");
            Assert.Equal("a\\rb\nc\r\n", Pad.txtBody.Text);
            Menu("menuToolsDangle");
            Assert.Equal("a\\rb\\nc\r\n", Pad.txtBody.Text);
            Menu("menuToolsDangle");
            Assert.Equal("No Dangling CR or LF found!", Messages.Last());
            Body("a\rb\nc");
            // CR makes each line end CRLF but adds none after "c". LF then makes them bare LF and
            // does add one after "c".
            Menu("menuToolsCR");
            Assert.Equal("a\r\nb\r\nc", Pad.txtBody.Text);
            Menu("menuToolsLF");
            Assert.Equal("a\nb\nc\n", Pad.txtBody.Text);
            Body("one  \r\n   two \r\n");
            Pad.txtBody.SelectionStart = 16;    // On the empty last line.
            // Both lines lose their leading and trailing spaces even though the caret is on
            // neither of them.
            Menu("menuToolsTrim");
            Assert.Equal("one\r\ntwo\r\n", Pad.txtBody.Text);
        }

        [Fact]
        public void J17_HardWrapAndUnwrap() {
            if (Start()) {
                return;
            }
            // Wrap follows the on-screen word wrap, so that wrap must be on.
            Assert.True(Pad.txtBody.WordWrap);
            // 60 four-letter words plus 59 spaces make 299 characters, enough to wrap across
            // several rows.
            string words = string.Join(" ", Enumerable.Repeat("word", 60));
            Body(words);
            // The row index of the last character plus one counts the display rows.
            int lines = Pad.txtBody.GetLineFromCharIndex(words.Length) + 1;
            Assert.True(1 < lines, "the text wraps");
            // Wrap turns each display row into a real line and keeps the space at every break, and
            // Unwrap joins them back into the exact original.
            Menu("menuToolsWrap");
            Assert.Equal(lines, Pad.txtBody.Lines.Length);
            Assert.All(Pad.txtBody.Lines.Take(lines - 1), line => Assert.EndsWith(" ", line));
            Menu("menuToolsUnwrap");
            Assert.Equal(words, Pad.txtBody.Text);
        }

        [Fact]
        public void J18_ShowsTheCommandLine() {
            if (Start()) {
                return;
            }
            int shown = 0;
            // The reply callback runs on the shown message box. It records the height of the box's
            // first TextBox and presses OK itself.
            Reply(form => { shown = form.Controls.OfType<TextBox>().First().Height; Press(form, "OK"); });
            Menu("menuToolsCommandLine");
            Assert.Contains("Environment.GetCommandLineArgs.Length = 1", Messages.Last());
            // A box taller than three font lines shows that the text area grew to fit the whole
            // listing. The absence of "exiting" and a Pad that is not disposed show the command
            // only reports and does not close the pad.
            Assert.True(shown > 3 * Pad.Font.Height, "the message box shows every line");
            Assert.DoesNotContain("exiting", Messages.Last());
            Assert.False(Pad.IsDisposed);
        }
    }
}

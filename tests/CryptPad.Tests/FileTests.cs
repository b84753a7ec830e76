/*
 * Covers opening, saving, re-opening, forcing encodings, encryption and the prompts about unsaved
 * changes. Choose queues the file dialog's answer, a number with a path and a button, before the
 * menu command that shows the dialog, much as Reply does for other prompts. Tests that write files
 * do so where Start returns false, and check the bytes left on disk where it returns true. In that
 * branch J7 runs the app again through Launch and reads back its text, title and output.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CryptPad.Tests {
    public class FileTests : Child {
        [Fact]
        public void J3_OpensAsBinaryOrReadOnly() {
            string file = File("data.txt", "AB\r\n");
            if (Start()) {
                return;
            }
            // Choice 1 opens the file as binary: a hex column reading 41 42 0D 0A, then the same
            // bytes as characters, with middle dots for the CR and LF.
            Choose(1, file, "Open");
            Menu("menuFileOpen");
            Assert.Contains("Binary file displayed in hexadecimal and ASCII!", Messages);
            Assert.StartsWith("41 42 0D 0A\u00b7", Pad.txtBody.Text);
            Assert.Contains("AB\u00b7\u00b7", Pad.txtBody.Text);
            // Choice 6 opens the file read-only: the title says so, and saving, Replace and
            // QuickCrypt are disabled.
            Choose(6, file, "Open");
            Menu("menuFileOpen");
            Assert.Equal("data.txt - CryptPad (read-only)", Pad.Text);
            Assert.Equal("AB\r\n", Pad.txtBody.Text);
            Assert.True(Pad.txtBody.ReadOnly);
            Assert.False(Enabled("menuFileSave") || Enabled("menuEditReplace") || Enabled("menuToolsQuickCrypt"));
            // Choice 4 decodes the four bytes as UTF-16 little-endian, pairing 41 42 into U+4241
            // and 0D 0A into U+0A0D, and saving is enabled again.
            Choose(4, file, "Open");
            Menu("menuFileOpen");
            Assert.Equal("\u4241\u0a0d", Pad.txtBody.Text);
            Assert.True(Enabled("menuFileSave"));
        }

        [Fact]
        public void J4_SaveAsPicksTheEncodingAndAddsTheFinalLine() {
            string file = Path.Combine(Dir, "out.txt");
            if (Start()) {
                // Encoding.Unicode.GetBytes emits no BOM, so the file must be bare UTF-16 LE. It
                // also carries a CRLF that the pasted "hello" lacked.
                Assert.Equal(Encoding.Unicode.GetBytes("hello\r\n"), System.IO.File.ReadAllBytes(file));
                return;
            }
            Pad.txtBody.Paste("hello");
            Choose(4, file, "Save");
            Menu("menuFileSave");
            Assert.Equal("out.txt - CryptPad", Pad.Text);
            Assert.Equal("Unicode", Status(4));
            Assert.False(Pad.txtBody.Modified);
        }

        [Fact]
        public void J4_TypedLineBreaksAreSavedAsCrLf() {
            string file = File("typed.txt", "");
            if (Start(file)) {
                Assert.Equal("x\r\n\r\nhij\r\n", System.IO.File.ReadAllText(file));
                return;
            }
            // The two Enter keystrokes are typed as bare CR. The saved file still holds a CRLF for
            // each, plus a closing one, and re-opening with auto-detection shows that text without
            // any message.
            Type("x\r\rhij");
            Menu("menuFileSave");
            Menu("menuFileReOpenAuto");
            Assert.Empty(Messages);
            Assert.Equal("x\r\n\r\nhij\r\n", Pad.txtBody.Text);
        }

        [Fact]
        public void J4_KeepsBackupsOnTheFirstSaveOfEachOpening() {
            string file = File("notes.txt", "v1\r\n");
            // Start runs twice with the same file. Each run turns on two backup generations, then
            // appends a '+' and saves, twice. Only the first save of a run keeps a backup. Run one
            // keeps v1 as .1 and ends at v1++. Run two moves v1 to .2, keeps v1++ as .1 and ends
            // at v1++++, so nothing reaches .3.
            if (Start(file) && Start(file)) {
                Assert.Equal("v1++++\r\n", System.IO.File.ReadAllText(file));
                Assert.Equal("v1++\r\n", System.IO.File.ReadAllText(file + ".1"));
                Assert.Equal("v1\r\n", System.IO.File.ReadAllText(file + ".2"));
                Assert.False(System.IO.File.Exists(file + ".3"));
                return;
            }
            Menu("menuToolsBackup2");
            for (int save = 0; save < 2; save++) {
                Pad.txtBody.SelectAll();
                // TrimEnd drops the CRLF before the '+' is appended, so the line grows by exactly
                // one '+' per save.
                Pad.txtBody.Paste(Pad.txtBody.Text.TrimEnd() + "+");
                Menu("menuFileSave");
            }
        }

        [Fact]
        public void J4_WarnsBeforeSavingUnicodeAsAnsi() {
            string file = File("ansi.txt", "plain\r\n");
            if (Start(file)) {
                Assert.Equal("plain\r\n", System.IO.File.ReadAllText(file));
                return;
            }
            // Forcing ANSI selects Windows-1252. The snowman U+2603 has no code there, so the save
            // warns first. Cancel aborts the save, leaving the file unchanged and the pad still
            // modified.
            Menu("menuFileForceANSI");
            Assert.Equal("Windows-1252", Status(4));
            Pad.txtBody.Paste("\u2603");
            Reply("Cancel");
            Menu("menuFileSave");
            Assert.Contains("This file appears to contain characters in Unicode format", Messages.Last());
            Assert.True(Pad.txtBody.Modified);
        }

        [Fact]
        public void J5_ReOpensInAnotherEncoding() {
            // These bytes are "aé" followed by CRLF in UTF-8. Read as Windows-1252, C3 and A9
            // become Ã and ©, and auto-detection turns them back into é.
            string file = File("utf8.txt", new byte[] { 0x61, 0xC3, 0xA9, 0x0D, 0x0A });
            if (Start(file)) {
                return;
            }
            Menu("menuFileReOpenANSI");
            Assert.Equal("a\u00c3\u00a9\r\n", Pad.txtBody.Text);
            Assert.Equal("Windows-1252", Status(4));
            Menu("menuFileReOpenAuto");
            Assert.Equal("a\u00e9\r\n", Pad.txtBody.Text);
            Assert.Equal("UTF-8 (ASCII)", Status(4));
            Menu("menuFileReOpenBinary");
            Assert.StartsWith("61 C3 A9 0D", Pad.txtBody.Text);
        }

        [Fact]
        public void J6_ForcedEncodingIsWhatTheNextSaveWrites() {
            string file = File("force.txt", "ab\r\n");
            if (Start(file)) {
                // FE FF is the big-endian BOM, and each character follows as a 0 byte and then its
                // ASCII code.
                Assert.Equal(new byte[] { 0xFE, 0xFF, 0, 0x61, 0, 0x62, 0, 0x0D, 0, 0x0A }, System.IO.File.ReadAllBytes(file));
                return;
            }
            Menu("menuFileForceUnicodeBEBOM");
            Assert.Equal("Unicode (Big-Endian BOM)", Status(4));
            // The menu item for the encoding already in force is disabled.
            Assert.False(Enabled("menuFileForceUnicodeBEBOM"));
            Menu("menuFileSave");
        }

        [Fact]
        public void J7_EncryptedSaveAndOpen() {
            string file = Path.Combine(Dir, "secret.safe");
            if (Start()) {
                string saved = System.IO.File.ReadAllText(file);
                Assert.StartsWith("~!@#$", saved);
                Assert.DoesNotContain("Meet at noon", saved);
                // The password "pass word", space included, opens the file, and the title is
                // flagged Encrypted.
                Result right = Launch("pass word>OK", file);
                Assert.Equal("Meet at noon\r\n", right.Text);
                Assert.Equal("secret.safe - CryptPad (Encrypted)", right.Title);
                // The answers run in order: "guess" with OK, OK on the error, and Cancel at the
                // repeated prompt. The pad is left showing the raw ciphertext.
                Result wrong = Launch("guess>OK|OK|Cancel", file);
                Assert.True(wrong.Saw("Incorrect password!"), wrong.Output);
                Assert.Equal(saved, wrong.Text);
                // Flipping the lowest bit of character 30 alters the ciphertext. With no answers
                // queued, the run still reports corruption.
                System.IO.File.WriteAllText(file, saved.Substring(0, 30) + (char)(saved[30] ^ 1) + saved.Substring(31));
                Result tampered = Launch(null, file);
                Assert.True(tampered.Saw("Encrypted data corruption found!"), tampered.Output);
                return;
            }
            Pad.txtBody.Paste("Meet at noon");
            Reply("pass word>OK");
            // Encryption is set before the file has a name, so the title reads Untitled. Choice 8
            // then saves it under the .safe name.
            Menu("menuFileEncryption");
            Assert.Equal("Untitled - CryptPad (Encrypted)", Pad.Text);
            Choose(8, file, "Save");
            Menu("menuFileSave");
            Assert.Equal("secret.safe - CryptPad (Encrypted)", Pad.Text);
        }

        [Fact]
        public void J22_UnsavedChangesAskFirst() {
            string file = File("draft.txt", "draft\r\n");
            if (Start(file)) {
                Assert.Equal("draft, kept\r\n", System.IO.File.ReadAllText(file));
                return;
            }
            // Offset 5 is just after "draft".
            Pad.txtBody.Select(5, 0);
            Pad.txtBody.Paste(", kept");
            // Cancel at the save prompt on Exit keeps the pad open with the edit intact.
            Reply("Cancel");
            Menu("menuFileExit");
            Assert.Equal("Save " + file + "?", Messages.Last());
            Assert.Equal("draft, kept\r\n", Pad.txtBody.Text);
            // No at the prompt on New discards the edit, leaving the file on disk untouched.
            Reply("No");
            Menu("menuFileNew");
            Assert.Equal("", Pad.txtBody.Text);
            Assert.Equal("draft\r\n", System.IO.File.ReadAllText(file));
            Choose(10, file, "Open");
            Menu("menuFileOpen");
            Pad.txtBody.Select(5, 0);
            Pad.txtBody.Paste(", kept");
            // Yes at the prompt raised by Close saves the edit before the form is disposed, and
            // the Start branch then finds it with a closing CRLF.
            Reply("Yes");
            Pad.Close();
            Assert.True(Pad.IsDisposed);
        }
    }
}

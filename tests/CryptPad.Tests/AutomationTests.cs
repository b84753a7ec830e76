/*
 * Checks the editor's command-line automation, both DO verbs and script files, by the file bytes,
 * exit code, title, text and messages it leaves. Program starts the built executable; Launch
 * starts it under the test child, which reports the editor's state and answers its dialogs. A bad
 * command line must exit with 2 and leave the file untouched.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace CryptPad.Tests {
    public class AutomationTests : Child {
        /// <summary>
        /// Gives uppercase hex with no separators: bytes 0x61 and 0x0D give "610D".
        /// </summary>
        static string Hex(byte[] bytes) {
            return System.BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// Writes one text, a1é with CR/LF, in each target; as the bytes show, R means big-endian
        /// and B a leading BOM.
        /// </summary>
        [Theory]
        [InlineData("ANSI", "6131E90D0A")]
        [InlineData("UTF-8", "6131C3A90D0A")]
        [InlineData("UTF-8B", "EFBBBF6131C3A90D0A")]
        [InlineData("UTF-16", "61003100E9000D000A00")]
        [InlineData("UTF-16B", "FFFE61003100E9000D000A00")]
        [InlineData("UTF-16R", "0061003100E9000D000A")]
        [InlineData("UTF-16RB", "FEFF0061003100E9000D000A")]
        public void J23_RewritesTheFileInTheEncoding(string verb, string hex) {
            // The source is big-endian UTF-16 with a BOM, or little-endian when that would be the
            // target.
            Encoding from = ("UTF-16RB" == verb) ? Encoding.Unicode : Encoding.BigEndianUnicode;
            // é is the only non-ASCII character: E9 in ANSI, C3 A9 in UTF-8.
            string file = File("doc.txt", from.GetPreamble().Concat(from.GetBytes("a1\u00e9\r\n")).ToArray());
            Result result = Program("do", verb, file);
            Assert.True(0 == result.ExitCode, result.Output);
            Assert.Equal(hex, Hex(System.IO.File.ReadAllBytes(file)));
        }

        [Fact]
        public void J23_AnAsciiFileBecomesUtf16ThenUtf8WithBom() {
            string file = File("doc.txt", "ab\r\n");
            Assert.Equal(0, Program("DO", "UTF-16", file).ExitCode);
            Assert.Equal("610062000D000A00", Hex(System.IO.File.ReadAllBytes(file)));
            Assert.Equal(0, Program("DO", "UTF-8B", file).ExitCode);
            Assert.Equal("EFBBBF61620D0A", Hex(System.IO.File.ReadAllBytes(file)));
        }

        [Fact]
        public void J23_AFileAlreadyInTheEncodingIsLeftAsItIs() {
            string file = File("doc.txt", "text\r\n");
            // Plain ASCII is already valid UTF-8 without a BOM, so exit code 1 comes with the file
            // unchanged.
            Result result = Launch(null, "DO", "UTF-8", file);
            Assert.Equal(1, result.ExitCode);
            Assert.Equal("text\r\n", System.IO.File.ReadAllText(file));
        }

        /// <summary>
        /// The cases are a wrong first verb, no file, an extra argument, an unknown verb, and
        /// REPLACE outside a script.
        /// </summary>
        [Theory]
        [InlineData("Argument 1 must be 'DO'!", "GO", "ANSI", "doc.txt")]
        [InlineData("Not CryptPad script!", "DO", "ANSI")]
        [InlineData("Too many arguments!", "DO", "ANSI", "doc.txt", "more")]
        [InlineData("FROB is an unrecognized command!", "DO", "frob", "doc.txt")]
        [InlineData("SCRIPT command!", "DO", "REPLACE", "a", "b")]
        public void J23_BadCommandLinesShowTheArgumentsAndExitWith2(string error, params string[] args) {
            File("doc.txt", "text\r\n");
            Result result = Launch(null, args);
            Assert.Equal(2, result.ExitCode);
            Assert.True(result.Saw("Command Line Automation is exiting immediately! |  | " + error), result.Output);
            // GetCommandLineArgs also counts the program path, hence one more than the arguments.
            Assert.True(result.Saw("Environment.GetCommandLineArgs.Length = " + (args.Length + 1)), result.Output);
            Assert.Equal("text\r\n", System.IO.File.ReadAllText(Path.Combine(Dir, "doc.txt")));
        }

        [Fact]
        public void J24_OpensReadOnlyOrForEditing() {
            string file = File("doc.txt", "text\r\n");
            Result readOnly = Launch(null, "DO", "READONLY", file);
            Assert.Equal("doc.txt - CryptPad (read-only)", readOnly.Title);
            Assert.Equal("text\r\n", readOnly.Text);
            Result edit = Launch(null, "DO", "EDIT", file);
            Assert.Equal("doc.txt - CryptPad", edit.Title);
        }

        [Fact]
        public void J25_ScriptRunsItsLinesThenSavesAndExits() {
            string file = File("doc.txt", "Red red RED\r\nold \"quoted\"\r\n");
            // Case-sensitive red gives Red blue RED, then case-blind RED gives green blue green.
            // \q matches the quote, so old "quoted" becomes new quoted, and ^Green misses the
            // lowercase start.
            string script = File("fix.cryptpad",
                "DO EDIT doc.txt\r\n" +
                "\r\n" +
                "DO REPLACEMATCH red blue\r\n" +
                "DO REPLACE RED green\r\n" +
                "DO REGEX \"^OLD \\q(\\w+)\\q\" \"new $1\"\r\n" +
                "DO REGEXMATCH ^Green x\r\n" +
                "DO UTF-16B\r\n");
            Result result = Program(script);
            Assert.Equal(0, result.ExitCode);
            Assert.Equal(Hex(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("green blue green\r\nnew quoted\r\n")).ToArray()), Hex(System.IO.File.ReadAllBytes(file)));
        }

        [Fact]
        public void J25_ScriptFormsAndErrors() {
            string file = File("doc.txt", Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("a b xxx \u00e9\r\n")).ToArray());
            // REPLACE gives c xxx é, REGEX x+ gives c y é, and ANSI writes 63 20 79 20 E9 0D 0A.
            string script = File("script.cryptpad", "DO REPLACE \"a b\" \"c\"\r\nDO REGEX x+ y\r\nDO ANSI\r\n");
            Result withFile = Program(script, file);
            Assert.Equal(0, withFile.ExitCode);
            Assert.Equal("63207920E90D0A", Hex(System.IO.File.ReadAllBytes(file)));
            // The second script line never closes its quote, so the run exits with 2 and the file
            // keeps the first run's ANSI bytes.
            string bad = File("bad.cryptpad", "DO EDIT doc.txt\r\nDO REPLACE \"a\" \"x\r\n");
            Result error = Launch(null, "DO", "SCRIPT", bad);
            Assert.Equal(2, error.ExitCode);
            Assert.True(error.Saw("Automation Script Line: 2 |  | Command Line Automation is exiting immediately! |  | No terminating quote!"), error.Output);
            Assert.Equal("c y \u00e9\r\n", System.IO.File.ReadAllText(file, Encoding.GetEncoding(1252)));
        }
    }
}

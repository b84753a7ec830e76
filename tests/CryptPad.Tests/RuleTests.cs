/*
 * Reaches non-public and static helpers by reflection through Call and checks their results
 * against fixed inputs. The scanner and escape tests return at once when Start() is true.
 */
using System;
using System.Reflection;
using Xunit;

namespace CryptPad.Tests {
    //  The helpers the jobs rest on: SI for file sizes (J2), the scanners behind Open, Mark
    //  Dangling CR or LF and Find next ANSI Blank (J2, J16, J17), the escapes of Find and Replace.
    public class RuleTests : Child {
        /// <summary>
        /// Finds the overload from the runtime types of args, so 9999L selects a long parameter; it
        /// searches static and instance, public and non-public members, and target is null for
        /// static ones.
        /// </summary>
        static object Call(Type type, object target, string name, params object[] args) {
            return type.GetMethod(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        [Fact]
        public void SiParsesAndFormatsSizes() {
            Type si = typeof(global::CryptPad.CryptPad).Assembly.GetType("SI_Class.SI");
            // "2M" gives 2000000, so the suffixes are decimal; "3G" is beyond int range and comes
            // back as int.MaxValue, while an empty string, an unknown suffix and a negative value
            // all give 0.
            Assert.Equal(2000000, Call(si, null, "ParseI32", "2M"));
            Assert.Equal(1500UL, Call(si, null, "ParseU64", "1.5K"));
            Assert.Equal(12UL, Call(si, null, "ParseU64", "12"));
            Assert.Equal(0UL, Call(si, null, "ParseU64", ""));
            Assert.Equal(0UL, Call(si, null, "ParseU64", "5X"));
            Assert.Equal(0UL, Call(si, null, "ParseU64", "-1K"));
            Assert.Equal(int.MaxValue, Call(si, null, "ParseI32", "3G"));
            // Up to 9999 the number is printed whole, 12345 shows as 12K, 1500000 keeps one
            // decimal as 1.5M, 25000000 drops it as 25M, and a negative value gives an empty
            // string.
            Assert.Equal("9999", Call(si, null, "ToString", 9999L));
            Assert.Equal("12K", Call(si, null, "ToString", 12345L));
            Assert.Equal("1.5M", Call(si, null, "ToString", 1500000L));
            Assert.Equal("25M", Call(si, null, "ToString", 25000000L));
            Assert.Equal("", Call(si, null, "ToString", -1L));
        }

        [Fact]
        public void ScannersFindDanglingLineEndsAndAnsiBlanks() {
            if (Start()) {
                return;
            }
            Type pad = typeof(global::CryptPad.CryptPad);
            // CRLF gives the index of the first line end that is not part of a CR LF pair, or -1:
            // a lone CR at 1, a lone LF at 4, and a leading LF at 0.
            Assert.Equal(-1, Call(pad, Pad, "CRLF", "a\r\nb\r\n"));
            Assert.Equal(1, Call(pad, Pad, "CRLF", "a\rb\r\n"));
            Assert.Equal(4, Call(pad, Pad, "CRLF", "a\r\nb\nc"));
            Assert.Equal(0, Call(pad, Pad, "CRLF", "\nb"));
            Assert.Equal(0, Call(pad, Pad, "CRLF", "\n\r\n"));
            Assert.Equal(2, Call(pad, Pad, "Ctrl", "ab\u00a0c", 0));
            Assert.Equal(2, Call(pad, Pad, "Ctrl", "\u0001x\u001f", 1));
            Assert.Equal(4, Call(pad, Pad, "Ctrl", "a\u00e9\tb\u0081", 0));
            Assert.Equal(-1, Call(pad, Pad, "Ctrl", "a\u00e9\tb\r\n", 0));
        }

        [Fact]
        public void EscapeAndUnescapeRoundTrip() {
            if (Start()) {
                return;
            }
            string text = "a\\b\r\n\tc\\n";
            // Backslashes are doubled, so the literal backslash-n in the input escapes to \\n and
            // unescapes back to a backslash and n, not to a line feed.
            Assert.Equal("a\\\\b\\r\\n\\tc\\\\n", Pad.Escape(text));
            Assert.Equal(text, Pad.Unescape(Pad.Escape(text)));
            Assert.Equal("\\n", Pad.Unescape("\\\\n"));
            Assert.Null(Pad.Unescape(null));
        }
    }
}

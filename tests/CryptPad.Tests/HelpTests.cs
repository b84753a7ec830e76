/*
 * Drives the Help menu and checks what it opens. When Start() is false the test picks the online
 * and local items and waits for each to be recorded in the file opened. It then answers the About
 * form with OK. When Start() is true it checks that opened lists the CryptPad URL and then the
 * local CryptPad.html, and that this page contains the URL.
 */
using System;
using System.IO;
using Xunit;

namespace CryptPad.Tests {
    public class HelpTests : Child {
        [Fact]
        public void J21_HelpOpensTheContentsAndAbout() {
            string opened = Path.Combine(Dir, "opened");
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CryptPad.html");
            if (Start()) {
                Assert.Equal(new[] { global::CryptPad.CryptPad.CRYPTPAD_URL, local }, System.IO.File.ReadAllLines(opened));
                Assert.Contains(global::CryptPad.CryptPad.CRYPTPAD_URL, System.IO.File.ReadAllText(local));
                return;
            }
            Menu("menuHelpOnline");
            // Polls up to 100 times at 50 ms, about five seconds, so the first item is recorded
            // before the second is chosen; the order of lines checked above depends on this.
            for (int i = 0; 100 > i && !System.IO.File.Exists(opened); i++) {
                System.Threading.Thread.Sleep(50);
            }
            Menu("menuHelpLocal");
            // Waits the same way until a second line appears.
            for (int i = 0; 100 > i && 2 > System.IO.File.ReadAllLines(opened).Length; i++) {
                System.Threading.Thread.Sleep(50);
            }
            System.Windows.Forms.Form about = null;
            // The handler is registered before the menu item so it can capture the form and press
            // OK.
            Reply(form => { about = form; Press(form, "OK"); });
            Menu("menuHelpAbout");
            Assert.IsType<global::CryptPad.About>(about);
            // Passes if the form was either disposed or only hidden.
            Assert.True(about.IsDisposed || !about.Visible);
        }
    }
}

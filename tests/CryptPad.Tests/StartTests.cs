using Xunit;

namespace CryptPad.Tests {
    public class StartTests : Child {
        [Fact]
        public void J1_StartsUntitledAndEmpty() {
            if (Start()) {
                return;
            }
            Assert.Equal("Untitled - CryptPad", Pad.Text);
            Assert.Equal("", Pad.txtBody.Text);
            Assert.Equal("Line: 1 Char: 1", Status(1));
            Assert.Equal("UTF-8 (ASCII)", Status(4));
        }
    }
}

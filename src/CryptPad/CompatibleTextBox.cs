namespace CryptPad {
    //  The body's TextBox, made to answer on Mono as the .NET Framework's does, which the editor
    //  is written for:
    //  - Mono counts the lines of GetLineFromCharIndex from 1, where .NET, and Mono's own
    //    GetFirstCharIndexFromLine, count them from 0: the line of an index is the one whose first
    //    character is at or before it.
    //  - Mono's SelectionLength counts each line break in the selection twice over; the selected
    //    text itself is right.
    //  - Mono's Paste leaves Modified as it was, where .NET sets it; setting Text clears it on both.
    public class CompatibleTextBox : System.Windows.Forms.TextBox {
        public override int GetLineFromCharIndex(int index) {
            int line = base.GetLineFromCharIndex(index);
            int first = this.GetFirstCharIndexFromLine(line);
            if (0 < line && (0 > first || index < first)) {
                line--;
            }
            return line;
        }

        public override int SelectionLength {
            get {
                return this.SelectedText.Length;
            }
            set {
                base.SelectionLength = value;
            }
        }

        protected override void OnTextChanged(System.EventArgs e) {
            this.Modified = true;
            base.OnTextChanged(e);
        }

        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
                this.Modified = false;
            }
        }
    }
}

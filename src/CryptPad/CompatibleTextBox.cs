namespace CryptPad {
    //  The body's TextBox, made to answer on Mono as the .NET Framework's does, which the editor
    //  is written for:
    //  - Mono counts the lines of GetLineFromCharIndex from 1, where .NET, and Mono's own
    //    GetFirstCharIndexFromLine, count them from 0: the line of an index is the one whose first
    //    character is at or before it.
    //  - Mono's SelectionLength counts each line break in the selection twice over; the selected
    //    text itself is right.
    //  - Mono's Paste leaves Modified as it was, where .NET sets it; setting Text clears it on both.
    //  - Mono's Enter inserts LF, where .NET inserts CR/LF.
    //  - Mono's SelectionStart selects as many characters as an earlier selection held, where .NET
    //    keeps the current selection's length (none after a Paste).
    //  - Mono's SelectAll selects nothing when the caret is on an empty last line.
    //  - Mono's Undo can leave the screen and Text out of step. As on .NET: Undo reverts the last
    //    edit (typed characters in a row are one), Undo again redoes it, setting Text leaves
    //    nothing to undo.
    public class CompatibleTextBox : System.Windows.Forms.TextBox {
        string undo_text = null;        //  The text before the last edit; null: nothing to undo.
        string last_text = "";          //  The text as the last change left it.
        int typed_end = -1;             //  The caret after the last typed character; -1: not typed.
        bool typing = false;            //  The change comes from a typed character (WM_CHAR).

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

        public new int SelectionStart {
            get {
                return base.SelectionStart;
            }
            set {
                this.Select(value, this.SelectionLength);
            }
        }

        public new void SelectAll() {
            this.Select(0, this.TextLength);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m) {
            this.typing = (0x0102 == m.Msg);    // WM_CHAR
            base.WndProc(ref m);
            this.typing = false;
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) {
            base.OnKeyPress(e);
            if ('\r' == e.KeyChar && !e.Handled && !this.ReadOnly) {
                this.Paste("\r\n");
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            base.OnKeyDown(e);
            if ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z) == e.KeyData && !this.ReadOnly) {
                this.Undo();
                e.Handled = true;
            }
        }

        protected override void OnTextChanged(System.EventArgs e) {
            this.Modified = true;
            int end = this.typing ? this.SelectionStart : -1;
            if (end != this.typed_end + 1) {      //  Not the next typed character.
                this.undo_text = this.last_text;
            }
            this.typed_end = end;
            this.last_text = base.Text;
            base.OnTextChanged(e);
        }

        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
                this.Modified = false;
                this.undo_text = null;
            }
        }

        public new bool CanUndo {
            get {
                return null != this.undo_text;
            }
        }

        //  Swaps the text with the one before the last edit, and selects what came back.
        public new void Undo() {
            if (null == this.undo_text) {
                return;
            }
            string after = base.Text;
            string before = this.undo_text;
            base.Text = before;
            int start = 0;
            while (start < before.Length && start < after.Length && before[start] == after[start]) {
                start++;
            }
            int end = before.Length;
            for (int other = after.Length;start < end && start < other && before[end - 1] == after[other - 1];other--) {
                end--;
            }
            this.Select(start, end - start);
        }
    }
}

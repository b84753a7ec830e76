/*
 * Provides a find-and-replace dialog that works on the text body of its owning CryptPad form and
 * shares that form's search state: find_string, replace_string, find_regex and checkBoxMatchCase.
 * Each action button copies the dialog's fields to the owner, then calls the owner's checkBoxRegEx
 * with the RegEx flag and find text, and stops when that call returns true. After that, Find Next
 * hands off to the owner's FindNext. Replace swaps the current selection when it matches and then
 * searches again. Replace All rewrites every occurrence, or selects and replaces the one hit when
 * there is a single match. Closing the dialog clears the owner's replace_Form reference.
 */
namespace CryptPad
{
	using Messagebox_Class;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	public class Replace : Form
	{
		/// <summary>
		/// Set from Owner in Replace_Load and used by nearly every handler, so the dialog must be
		/// shown with a CryptPad owner before any of them run.
		/// </summary>
		private CryptPad Crypt_Pad;
		/// <summary>
		/// Designer container that owns both context menus, which Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textFind;
		private System.Windows.Forms.Button buttonFindNext;
		private System.Windows.Forms.Button buttonReplaceCancel;
		private System.Windows.Forms.CheckBox checkBoxMatchCase;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textReplace;
		private System.Windows.Forms.Button buttonReplaceAll;
		private System.Windows.Forms.Button buttonReplace;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripFind;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuUndo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuSelectAll;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripReplace;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuUndo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem toolStripReplaceMenuSelectAll;
		private System.Windows.Forms.CheckBox checkBoxRegEx;
		/// <summary>
		/// Shared by both text boxes; its Tag holds whichever TextBox last received focus, and its
		/// item list is rebuilt for that box on each Enter.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxPatterns;
		// Constructor
		public Replace()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Mono's TextBox holds a ContextMenu of its own, which a right-click opens before the ContextMenuStrip.
			textFind.ContextMenu = null;
			textReplace.ContextMenu = null;
			// Font used by ContextMenuStrip, checkBoxRegEx and ComboBox
			Font = SystemFonts.MessageBoxFont;
		}
		private void Replace_Load(object sender, EventArgs e)
		{
			// The cast fails if the owner is some other form type.
			Crypt_Pad = (CryptPad)Owner;
			textFind.Text = Crypt_Pad.find_string;
			// Tag must be set before Checked is assigned below: a change to Checked raises
			// checkBoxRegEx_CheckedChanged, which casts Tag to TextBox and focuses it.
			comboBoxPatterns.Tag = textFind;
			textReplace.Text = Crypt_Pad.replace_string;
			checkBoxRegEx.Checked = Crypt_Pad.find_regex != null;
			comboBoxPatterns.SelectedIndexChanged += new EventHandler(Crypt_Pad.comboBoxPatterns_SelectedIndexChanged);
			comboBoxPatterns.Click += new EventHandler(Crypt_Pad.comboBoxPatterns_Click);
			// The designer starts all three action buttons disabled, so a restored non-empty find
			// string has to enable them here.
			UpdateFindNextButton();
			Crypt_Pad.Position(this);
		}
		private void Replace_FormClosed(object sender, FormClosedEventArgs e)
		{
			Crypt_Pad.replace_Form = null;
		}
		/// <summary>
		/// Builds the list in a fixed order: find-specific items, then shared items, then regex
		/// items only when RegEx is checked. Item 0 becomes the combo's text, so at least one item
		/// must be present.
		/// </summary>
		private void textFind_Enter(object sender, EventArgs e)
		{
			comboBoxPatterns.Tag = textFind;
			comboBoxPatterns.Items.Clear();
			comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_search);
			comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_base);
			if (checkBoxRegEx.Checked)
			{
				comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_regex_find);
			}
			comboBoxPatterns.Text = (string)comboBoxPatterns.Items[0];
		}
		private void textFind_TextChanged(object sender, EventArgs e)
		{
			UpdateFindNextButton();
		}
		private void textReplace_Enter(object sender, EventArgs e)
		{
			comboBoxPatterns.Tag = textReplace;
			comboBoxPatterns.Items.Clear();
			comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_replacement);
			comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_base);
			if (checkBoxRegEx.Checked)
			{
				comboBoxPatterns.Items.AddRange(Crypt_Pad.combo_regex_replace);
			}
			comboBoxPatterns.Text = (string)comboBoxPatterns.Items[0];
		}
		/// <summary>
		/// Moving focus back to the target box runs its Enter handler again, which rebuilds the
		/// pattern list with or without the regex entries.
		/// </summary>
		private void checkBoxRegEx_CheckedChanged(object sender, EventArgs e)
		{
			((TextBox)comboBoxPatterns.Tag).Focus();
		}
		/// <summary>
		/// All three buttons share one rule: they are enabled exactly when the find text is
		/// non-empty.
		/// </summary>
		private void UpdateFindNextButton()
		{
			if (0 < textFind.Text.Length)
			{
				buttonFindNext.Enabled = true;
				buttonReplace.Enabled = true;
				buttonReplaceAll.Enabled = true;
			}
			else
			{
				buttonFindNext.Enabled = false;
				buttonReplace.Enabled = false;
				buttonReplaceAll.Enabled = false;
			}
		}
		private void buttonFindNext_Click(object sender, EventArgs e)
		{
			Crypt_Pad.replace_string = textReplace.Text;
			Crypt_Pad.checkBoxMatchCase = checkBoxMatchCase.Checked;
			// A true result from the owner's check ends the click before any search or edit.
			if (Crypt_Pad.checkBoxRegEx(checkBoxRegEx.Checked, textFind.Text))
			{
				return;
			}
			Crypt_Pad.FindNext(true);
			Crypt_Pad.Position(this);
		}
		private void buttonReplace_Click(object sender, EventArgs e)
		{
			Crypt_Pad.replace_string = textReplace.Text;
			Crypt_Pad.checkBoxMatchCase = checkBoxMatchCase.Checked;
			if (Crypt_Pad.checkBoxRegEx(checkBoxRegEx.Checked, textFind.Text))
			{
				return;
			}
			// The replacement is unescaped on every click. In regex mode the result is passed to
			// Regex.Replace, so group substitutions in it are expanded.
			string repl = Crypt_Pad.Unescape(Crypt_Pad.replace_string);
			if (Crypt_Pad.find_regex != null)
			{
				// Regex.Replace on the selection replaces every match inside it, not only a match
				// spanning the whole selection. For example, selection "aXa" with pattern "a" and
				// replacement "b" becomes "bXb".
				if (Crypt_Pad.find_regex.Match(Crypt_Pad.txtBody.SelectedText).Success)
				{
					string selectedTextReplaced = Crypt_Pad.find_regex.Replace(Crypt_Pad.txtBody.SelectedText, repl);
					Crypt_Pad.txtBody.Paste(selectedTextReplaced);
					// Paste leaves the caret after the inserted text; stepping back by its length
					// reselects it. For example, a 3-character selection at 10 replaced by 5
					// characters leaves the caret at 15, and the new selection is 10 with length
					// 5.
					Crypt_Pad.txtBody.SelectionStart -= selectedTextReplaced.Length;
					Crypt_Pad.txtBody.SelectionLength = selectedTextReplaced.Length;
				}
			}
			else
			{
				// Literal mode only replaces when the whole selection equals the unescaped find
				// string. Any other selection is left unchanged and FindNext just moves on.
				string find = Crypt_Pad.Unescape(Crypt_Pad.find_string);
				if (checkBoxMatchCase.Checked)
				{
					if (find == Crypt_Pad.txtBody.SelectedText)
					{
						Crypt_Pad.txtBody.Paste(repl);
						Crypt_Pad.txtBody.SelectionStart -= repl.Length;
						Crypt_Pad.txtBody.SelectionLength = repl.Length;
					}
				}
				else
				{
					if (find.Equals(Crypt_Pad.txtBody.SelectedText, StringComparison.CurrentCultureIgnoreCase))
					{
						Crypt_Pad.txtBody.Paste(repl);
						Crypt_Pad.txtBody.SelectionStart -= repl.Length;
						Crypt_Pad.txtBody.SelectionLength = repl.Length;
					}
				}
			}
			// Runs whether or not a replacement happened, so the next match is always selected
			// afterwards.
			Crypt_Pad.FindNext(true);
			Crypt_Pad.Position(this);
		}
		private void buttonReplaceAll_Click(object sender, EventArgs e)
		{
			// Saved before anything else so the not-found and finished paths can restore the
			// caret.
			Crypt_Pad.RememberCaretPosition();
			Crypt_Pad.replace_string = textReplace.Text;
			Crypt_Pad.checkBoxMatchCase = checkBoxMatchCase.Checked;
			if (Crypt_Pad.checkBoxRegEx(checkBoxRegEx.Checked, textFind.Text))
			{
				return;
			}
			int start, last;
			string str = Crypt_Pad.txtBody.Text;
			string rpl = Crypt_Pad.Unescape(Crypt_Pad.replace_string);
			if (Crypt_Pad.find_regex != null)
			{
				Match match = Crypt_Pad.find_regex.Match(str);
				if (!match.Success)
				{
					Crypt_Pad.RestoreCaretPosition();
					Crypt_Pad.NotFound();
					return;
				}
				// Position and length of the first match are kept in case it turns out to be the
				// only one.
				int pos = match.Groups[0].Index;
				int len = match.Groups[0].Value.Length;
				str = match.Groups[0].Value;
				match = match.NextMatch();
				// A single match is replaced in isolation: the regex is applied to the matched
				// text alone, and ReplaceSelect swaps just that range.
				if (!match.Success)
				{
					str = Crypt_Pad.find_regex.Replace(str, rpl);
					ReplaceSelect(pos, len, str);
				}
				else
				{
					// With two or more matches, the whole text is rebuilt and pasted over a full
					// selection.
					str = Crypt_Pad.find_regex.Replace(Crypt_Pad.txtBody.Text, rpl);
					Crypt_Pad.txtBody.SelectAll();
					Crypt_Pad.txtBody.Paste(str);
					Crypt_Pad.RestoreCaretPosition();
				}
				return;
			}
			string find = Crypt_Pad.Unescape(Crypt_Pad.find_string);
			if (checkBoxMatchCase.Checked)
			{
				// Equal first and last indexes mean a single occurrence. For example, "cat cat"
				// with find "cat" gives 0 and 4, so the many-match path runs.
				start = str.IndexOf(find);
				last = str.LastIndexOf(find);
			}
			else
			{
				start = str.IndexOf(find, StringComparison.CurrentCultureIgnoreCase);
				last = str.LastIndexOf(find, StringComparison.CurrentCultureIgnoreCase);
			}
			if (0 > start)
			{
				Crypt_Pad.RestoreCaretPosition();
				Crypt_Pad.NotFound();
				return;
			}
			if (start == last)
			{
				ReplaceSelect(start, find.Length, rpl);
				return;
			}
			if (checkBoxMatchCase.Checked)
			{
				// String.Replace compares ordinally, which matches the case-sensitive IndexOf test
				// used above.
				str = str.Replace(find, rpl);
			}
			else
			{
				// last is reused as the find length. The search resumes after the inserted text so
				// a replacement containing the find string is not matched again. For example, "Ab
				// ab" with find "ab" and replacement "x" goes to "x ab", then "x x"; the next
				// search from 3 returns -1.
				last = find.Length;
				do
				{
					str = str.Substring(0, start) + rpl + str.Substring(start + last);
					start = str.IndexOf(find, start + rpl.Length, StringComparison.CurrentCultureIgnoreCase);
				} while (0 <= start);
			}
			Crypt_Pad.txtBody.SelectAll();
			Crypt_Pad.txtBody.Paste(str);
			Crypt_Pad.RestoreCaretPosition();
		}
		/// <summary>
		/// Selects i for length j, pastes s, and highlights the new text. The highlight is applied
		/// again after the message box closes, and then the saved caret is restored.
		/// </summary>
		private void ReplaceSelect(int i, int j, string s)
		{
			Crypt_Pad.txtBody.Select(i, j);
			Crypt_Pad.txtBody.Paste(s);
			Crypt_Pad.SelectScroll(i, s.Length);
			Messagebox.Show("Selected the only replacement.");
			Crypt_Pad.SelectScroll(i, s.Length);
			Crypt_Pad.RestoreCaretPosition();
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Also reached through Esc, since this button is the form's CancelButton.
			Close();
		}
		//
		// ContextMenuStrip for textFind Control
		//
		private void contextMenuStripFind_Opening(object sender, CancelEventArgs e)
		{
			// Menu items are enabled from the box's current state each time the menu opens.
			toolStripMenuUndo.Enabled = textFind.CanUndo;
			toolStripMenuPaste.Enabled = Clipboard.ContainsText();
			if (0 < textFind.SelectionLength)
			{
				toolStripMenuCut.Enabled = true;
				toolStripMenuCopy.Enabled = true;
				toolStripMenuDelete.Enabled = true;
			}
			else
			{
				toolStripMenuCut.Enabled = false;
				toolStripMenuCopy.Enabled = false;
				toolStripMenuDelete.Enabled = false;
			}
		}
		private void toolStripMenuUndo_Click(object sender, EventArgs e)
		{
			textFind.Undo();
		}
		private void toolStripMenuCut_Click(object sender, EventArgs e)
		{
			string selectedTextCut = textFind.SelectedText;
			// Without RegEx, the clipboard receives the unescaped form of the field text. Paste
			// below applies the reverse conversion, so plain text round-trips through the escaped
			// field.
			if (!checkBoxRegEx.Checked)
			{
				selectedTextCut = Crypt_Pad.Unescape(selectedTextCut);
			}
			Clipboard.SetText(selectedTextCut);
			textFind.Paste(String.Empty);
		}
		private void toolStripMenuCopy_Click(object sender, EventArgs e)
		{
			string selectedTextCopy = textFind.SelectedText;
			if (!checkBoxRegEx.Checked)
			{
				selectedTextCopy = Crypt_Pad.Unescape(selectedTextCopy);
			}
			Clipboard.SetText(selectedTextCopy);
		}
		private void toolStripMenuPaste_Click(object sender, EventArgs e)
		{
			string clipboardText = Clipboard.GetText();
			if (!checkBoxRegEx.Checked)
			{
				clipboardText = Crypt_Pad.Escape(clipboardText);
			}
			textFind.Paste(clipboardText);
		}
		private void toolStripMenuDelete_Click(object sender, EventArgs e)
		{
			// With no selection, one character after the caret is selected so the empty paste
			// removes it.
			if (textFind.SelectionLength == 0)
			{
				textFind.SelectionLength = 1;
			}
			textFind.Paste(String.Empty);
		}
		private void toolStripMenuSelectAll_Click(object sender, EventArgs e)
		{
			textFind.SelectAll();
		}
		//
		// ContextMenuStrip for textReplace Control
		//
		private void contextMenuStripReplace_Opening(object sender, CancelEventArgs e)
		{
			// Same rules as the find box's menu, applied to textReplace; every handler below
			// mirrors its counterpart above.
			toolStripReplaceMenuUndo.Enabled = textReplace.CanUndo;
			toolStripReplaceMenuPaste.Enabled = Clipboard.ContainsText();
			if (0 < textReplace.SelectionLength)
			{
				toolStripReplaceMenuCut.Enabled = true;
				toolStripReplaceMenuCopy.Enabled = true;
				toolStripReplaceMenuDelete.Enabled = true;
			}
			else
			{
				toolStripReplaceMenuCut.Enabled = false;
				toolStripReplaceMenuCopy.Enabled = false;
				toolStripReplaceMenuDelete.Enabled = false;
			}
		}
		private void toolStripReplaceMenuUndo_Click(object sender, EventArgs e)
		{
			textReplace.Undo();
		}
		private void toolStripReplaceMenuCut_Click(object sender, EventArgs e)
		{
			string selectedTextCut = textReplace.SelectedText;
			if (!checkBoxRegEx.Checked)
			{
				selectedTextCut = Crypt_Pad.Unescape(selectedTextCut);
			}
			Clipboard.SetText(selectedTextCut);
			textReplace.Paste(String.Empty);
		}
		private void toolStripReplaceMenuCopy_Click(object sender, EventArgs e)
		{
			string selectedTextCopy = textReplace.SelectedText;
			if (!checkBoxRegEx.Checked)
			{
				selectedTextCopy = Crypt_Pad.Unescape(selectedTextCopy);
			}
			Clipboard.SetText(selectedTextCopy);
		}
		private void toolStripReplaceMenuPaste_Click(object sender, EventArgs e)
		{
			string clipboardText = Clipboard.GetText();
			if (!checkBoxRegEx.Checked)
			{
				clipboardText = Crypt_Pad.Escape(clipboardText);
			}
			textReplace.Paste(clipboardText);
		}
		private void toolStripReplaceMenuDelete_Click(object sender, EventArgs e)
		{
			if (textReplace.SelectionLength == 0)
			{
				textReplace.SelectionLength = 1;
			}
			textReplace.Paste(String.Empty);
		}
		private void toolStripReplaceMenuSelectAll_Click(object sender, EventArgs e)
		{
			textReplace.SelectAll();
		}
		//
		// Clean up any resources being used.
		//
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the container and its menus.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: Find Next is the AcceptButton so Enter triggers it, and the action
		/// buttons start disabled. Height is fixed at 148 while width can range from 380 to 2000.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textFind = new System.Windows.Forms.TextBox();
			this.contextMenuStripFind = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuCut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonFindNext = new System.Windows.Forms.Button();
			this.buttonReplaceCancel = new System.Windows.Forms.Button();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textReplace = new System.Windows.Forms.TextBox();
			this.contextMenuStripReplace = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripReplaceMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripReplaceMenuCut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripReplaceMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripReplaceMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripReplaceMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripReplaceMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonReplaceAll = new System.Windows.Forms.Button();
			this.buttonReplace = new System.Windows.Forms.Button();
			this.checkBoxRegEx = new System.Windows.Forms.CheckBox();
			this.comboBoxPatterns = new System.Windows.Forms.ComboBox();
			this.contextMenuStripFind.SuspendLayout();
			this.contextMenuStripReplace.SuspendLayout();
			this.SuspendLayout();
			// 
			// textFind
			// 
			this.textFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textFind.ContextMenuStrip = this.contextMenuStripFind;
			this.textFind.HideSelection = false;
			this.textFind.Location = new System.Drawing.Point(97, 7);
			this.textFind.Name = "textFind";
			this.textFind.Size = new System.Drawing.Size(263, 20);
			this.textFind.TabIndex = 0;
			this.textFind.TextChanged += new System.EventHandler(this.textFind_TextChanged);
			this.textFind.Enter += new System.EventHandler(this.textFind_Enter);
			// 
			// contextMenuStripFind
			// 
			this.contextMenuStripFind.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuUndo,
			this.toolStripSeparator1,
			this.toolStripMenuCut,
			this.toolStripMenuCopy,
			this.toolStripMenuPaste,
			this.toolStripMenuDelete,
			this.toolStripSeparator2,
			this.toolStripMenuSelectAll});
			this.contextMenuStripFind.Name = "contextMenuStripFind";
			this.contextMenuStripFind.ShowImageMargin = false;
			this.contextMenuStripFind.Size = new System.Drawing.Size(136, 184);
			this.contextMenuStripFind.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFind_Opening);
			// 
			// toolStripMenuUndo
			// 
			this.toolStripMenuUndo.Name = "toolStripMenuUndo";
			this.toolStripMenuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.toolStripMenuUndo.ShowShortcutKeys = false;
			this.toolStripMenuUndo.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuUndo.Text = "Undo";
			this.toolStripMenuUndo.Click += new System.EventHandler(this.toolStripMenuUndo_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripMenuCut
			// 
			this.toolStripMenuCut.Name = "toolStripMenuCut";
			this.toolStripMenuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.toolStripMenuCut.ShowShortcutKeys = false;
			this.toolStripMenuCut.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuCut.Text = "Cut";
			this.toolStripMenuCut.Click += new System.EventHandler(this.toolStripMenuCut_Click);
			// 
			// toolStripMenuCopy
			// 
			this.toolStripMenuCopy.Name = "toolStripMenuCopy";
			this.toolStripMenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.toolStripMenuCopy.ShowShortcutKeys = false;
			this.toolStripMenuCopy.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuCopy.Text = "&Copy";
			this.toolStripMenuCopy.Click += new System.EventHandler(this.toolStripMenuCopy_Click);
			// 
			// toolStripMenuPaste
			// 
			this.toolStripMenuPaste.Name = "toolStripMenuPaste";
			this.toolStripMenuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.toolStripMenuPaste.ShowShortcutKeys = false;
			this.toolStripMenuPaste.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuPaste.Text = "Paste";
			this.toolStripMenuPaste.Click += new System.EventHandler(this.toolStripMenuPaste_Click);
			// 
			// toolStripMenuDelete
			// 
			this.toolStripMenuDelete.Name = "toolStripMenuDelete";
			this.toolStripMenuDelete.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuDelete.Text = "Delete";
			this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripMenuSelectAll
			// 
			this.toolStripMenuSelectAll.Name = "toolStripMenuSelectAll";
			this.toolStripMenuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.toolStripMenuSelectAll.ShowShortcutKeys = false;
			this.toolStripMenuSelectAll.Size = new System.Drawing.Size(135, 28);
			this.toolStripMenuSelectAll.Text = "Select All";
			this.toolStripMenuSelectAll.Click += new System.EventHandler(this.toolStripMenuSelectAll_Click);
			// 
			// buttonFindNext
			// 
			this.buttonFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFindNext.AutoSize = true;
			this.buttonFindNext.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonFindNext.Enabled = false;
			this.buttonFindNext.Location = new System.Drawing.Point(97, 59);
			this.buttonFindNext.Name = "buttonFindNext";
			this.buttonFindNext.Size = new System.Drawing.Size(62, 23);
			this.buttonFindNext.TabIndex = 3;
			this.buttonFindNext.Text = "&Find Next";
			this.buttonFindNext.UseVisualStyleBackColor = true;
			this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
			// 
			// buttonReplaceCancel
			// 
			this.buttonReplaceCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReplaceCancel.AutoSize = true;
			this.buttonReplaceCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonReplaceCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonReplaceCancel.Location = new System.Drawing.Point(305, 59);
			this.buttonReplaceCancel.Name = "buttonReplaceCancel";
			this.buttonReplaceCancel.Size = new System.Drawing.Size(50, 23);
			this.buttonReplaceCancel.TabIndex = 6;
			this.buttonReplaceCancel.Text = "Cancel";
			this.buttonReplaceCancel.UseVisualStyleBackColor = true;
			this.buttonReplaceCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.AutoSize = true;
			this.checkBoxMatchCase.Location = new System.Drawing.Point(12, 63);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.Size = new System.Drawing.Size(82, 17);
			this.checkBoxMatchCase.TabIndex = 2;
			this.checkBoxMatchCase.Text = "Match &case";
			this.checkBoxMatchCase.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Fi&nd what:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Re&place with:";
			// 
			// textReplace
			// 
			this.textReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textReplace.ContextMenuStrip = this.contextMenuStripReplace;
			this.textReplace.HideSelection = false;
			this.textReplace.Location = new System.Drawing.Point(97, 33);
			this.textReplace.Name = "textReplace";
			this.textReplace.Size = new System.Drawing.Size(263, 20);
			this.textReplace.TabIndex = 1;
			this.textReplace.Enter += new System.EventHandler(this.textReplace_Enter);
			// 
			// contextMenuStripReplace
			// 
			this.contextMenuStripReplace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripReplaceMenuUndo,
			this.toolStripSeparator3,
			this.toolStripReplaceMenuCut,
			this.toolStripReplaceMenuCopy,
			this.toolStripReplaceMenuPaste,
			this.toolStripReplaceMenuDelete,
			this.toolStripSeparator4,
			this.toolStripReplaceMenuSelectAll});
			this.contextMenuStripReplace.Name = "contextMenuStrip1";
			this.contextMenuStripReplace.ShowImageMargin = false;
			this.contextMenuStripReplace.Size = new System.Drawing.Size(136, 184);
			this.contextMenuStripReplace.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripReplace_Opening);
			// 
			// toolStripReplaceMenuUndo
			// 
			this.toolStripReplaceMenuUndo.Name = "toolStripReplaceMenuUndo";
			this.toolStripReplaceMenuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.toolStripReplaceMenuUndo.ShowShortcutKeys = false;
			this.toolStripReplaceMenuUndo.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuUndo.Text = "Undo";
			this.toolStripReplaceMenuUndo.Click += new System.EventHandler(this.toolStripReplaceMenuUndo_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripReplaceMenuCut
			// 
			this.toolStripReplaceMenuCut.Name = "toolStripReplaceMenuCut";
			this.toolStripReplaceMenuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.toolStripReplaceMenuCut.ShowShortcutKeys = false;
			this.toolStripReplaceMenuCut.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuCut.Text = "Cut";
			this.toolStripReplaceMenuCut.Click += new System.EventHandler(this.toolStripReplaceMenuCut_Click);
			// 
			// toolStripReplaceMenuCopy
			// 
			this.toolStripReplaceMenuCopy.Name = "toolStripReplaceMenuCopy";
			this.toolStripReplaceMenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.toolStripReplaceMenuCopy.ShowShortcutKeys = false;
			this.toolStripReplaceMenuCopy.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuCopy.Text = "Copy";
			this.toolStripReplaceMenuCopy.Click += new System.EventHandler(this.toolStripReplaceMenuCopy_Click);
			// 
			// toolStripReplaceMenuPaste
			// 
			this.toolStripReplaceMenuPaste.Name = "toolStripReplaceMenuPaste";
			this.toolStripReplaceMenuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.toolStripReplaceMenuPaste.ShowShortcutKeys = false;
			this.toolStripReplaceMenuPaste.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuPaste.Text = "Paste";
			this.toolStripReplaceMenuPaste.Click += new System.EventHandler(this.toolStripReplaceMenuPaste_Click);
			// 
			// toolStripReplaceMenuDelete
			// 
			this.toolStripReplaceMenuDelete.Name = "toolStripReplaceMenuDelete";
			this.toolStripReplaceMenuDelete.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuDelete.Text = "Delete";
			this.toolStripReplaceMenuDelete.Click += new System.EventHandler(this.toolStripReplaceMenuDelete_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripReplaceMenuSelectAll
			// 
			this.toolStripReplaceMenuSelectAll.Name = "toolStripReplaceMenuSelectAll";
			this.toolStripReplaceMenuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.toolStripReplaceMenuSelectAll.ShowShortcutKeys = false;
			this.toolStripReplaceMenuSelectAll.Size = new System.Drawing.Size(135, 28);
			this.toolStripReplaceMenuSelectAll.Text = "Select All";
			this.toolStripReplaceMenuSelectAll.Click += new System.EventHandler(this.toolStripReplaceMenuSelectAll_Click);
			// 
			// buttonReplaceAll
			// 
			this.buttonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReplaceAll.AutoSize = true;
			this.buttonReplaceAll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonReplaceAll.Enabled = false;
			this.buttonReplaceAll.Location = new System.Drawing.Point(228, 59);
			this.buttonReplaceAll.Name = "buttonReplaceAll";
			this.buttonReplaceAll.Size = new System.Drawing.Size(71, 23);
			this.buttonReplaceAll.TabIndex = 5;
			this.buttonReplaceAll.Text = "Replace &All";
			this.buttonReplaceAll.UseVisualStyleBackColor = true;
			this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
			// 
			// buttonReplace
			// 
			this.buttonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReplace.AutoSize = true;
			this.buttonReplace.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonReplace.Enabled = false;
			this.buttonReplace.Location = new System.Drawing.Point(165, 59);
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.Size = new System.Drawing.Size(57, 23);
			this.buttonReplace.TabIndex = 4;
			this.buttonReplace.Text = "&Replace";
			this.buttonReplace.UseVisualStyleBackColor = true;
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			// 
			// checkBoxRegEx
			// 
			this.checkBoxRegEx.AutoSize = true;
			this.checkBoxRegEx.Location = new System.Drawing.Point(12, 90);
			this.checkBoxRegEx.Name = "checkBoxRegEx";
			this.checkBoxRegEx.Size = new System.Drawing.Size(58, 17);
			this.checkBoxRegEx.TabIndex = 9;
			this.checkBoxRegEx.Text = "R&egEx";
			this.checkBoxRegEx.UseVisualStyleBackColor = true;
			this.checkBoxRegEx.CheckedChanged += new System.EventHandler(this.checkBoxRegEx_CheckedChanged);
			// 
			// comboBoxPatterns
			// 
			this.comboBoxPatterns.Location = new System.Drawing.Point(97, 88);
			this.comboBoxPatterns.MaxDropDownItems = 15;
			this.comboBoxPatterns.Name = "comboBoxPatterns";
			this.comboBoxPatterns.Size = new System.Drawing.Size(170, 21);
			this.comboBoxPatterns.TabIndex = 10;
			// 
			// Replace
			// 
			this.AcceptButton = this.buttonFindNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.buttonReplaceCancel;
			this.ClientSize = new System.Drawing.Size(372, 114);
			this.Controls.Add(this.comboBoxPatterns);
			this.Controls.Add(this.checkBoxRegEx);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textReplace);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.buttonReplace);
			this.Controls.Add(this.buttonReplaceAll);
			this.Controls.Add(this.textFind);
			this.Controls.Add(this.buttonReplaceCancel);
			this.Controls.Add(this.buttonFindNext);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(2000, 148);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(380, 148);
			this.Name = "Replace";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Replace";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Replace_FormClosed);
			this.Load += new System.EventHandler(this.Replace_Load);
			this.contextMenuStripFind.ResumeLayout(false);
			this.contextMenuStripReplace.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

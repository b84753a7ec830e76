/*
 * Collects the search text and options for the owning editor, which runs the search. On load it
 * takes the last search text and regex state from the editor and wires the pattern combo box to
 * the editor's handlers. Find Next passes the match-case and regex choices to the editor, stops if
 * the editor rejects them, and otherwise searches on and moves the dialog. Closing clears the
 * editor's reference to the dialog.
 */
namespace CryptPad
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	public class Find : Form
	{
		private CryptPad Crypt_Pad;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textFind;
		private System.Windows.Forms.Button buttonFindNext;
		private System.Windows.Forms.Button buttonFindCancel;
		private System.Windows.Forms.CheckBox checkBoxMatchCase;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxRegEx;
		private System.Windows.Forms.ComboBox comboBoxPatterns;
		// Constructor
		public Find()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Font used by checkBoxRegEx and ComboBox
			Font = SystemFonts.MessageBoxFont;
		}
		private void Find_Load(object sender, EventArgs e)
		{
			Crypt_Pad = (CryptPad)Owner;
			textFind.Text = Crypt_Pad.find_string;
			// Tag holds the text box that checkBoxRegEx_CheckedChanged gives focus back to.
			comboBoxPatterns.Tag = textFind;
			checkBoxRegEx.Checked = Crypt_Pad.find_regex != null;
			comboBoxPatterns.SelectedIndexChanged += new EventHandler(Crypt_Pad.comboBoxPatterns_SelectedIndexChanged);
			comboBoxPatterns.Click += new EventHandler(Crypt_Pad.comboBoxPatterns_Click);
			UpdateFindNextButton();
			Crypt_Pad.Position(this);
		}
		private void Find_FormClosed(object sender, FormClosedEventArgs e)
		{
			Crypt_Pad.find_Form = null;
		}
		/// <summary>
		/// The combo list is rebuilt each time focus enters the text box, so it holds the regex
		/// patterns only while RegEx is checked.
		/// </summary>
		private void textFind_Enter(object sender, EventArgs e)
		{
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
		/// <summary>
		/// Clicking the box takes focus from textFind; giving it back raises textFind_Enter, which
		/// rebuilds the list for the new state.
		/// </summary>
		private void checkBoxRegEx_CheckedChanged(object sender, EventArgs e)
		{
			((TextBox)comboBoxPatterns.Tag).Focus();
		}
		private void UpdateFindNextButton()
		{
			buttonFindNext.Enabled = (0 < textFind.Text.Length);
		}
		private void buttonFindNext_Click(object sender, EventArgs e)
		{
			Crypt_Pad.checkBoxMatchCase = checkBoxMatchCase.Checked;
			// A true result ends the click without searching.
			if (Crypt_Pad.checkBoxRegEx(checkBoxRegEx.Checked, textFind.Text))
			{
				return;
			}
			Crypt_Pad.FindNext(true);
			Crypt_Pad.Position(this);
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		//
		// Clean up any resources being used.
		//
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.textFind = new System.Windows.Forms.TextBox();
			this.buttonFindNext = new System.Windows.Forms.Button();
			this.buttonFindCancel = new System.Windows.Forms.Button();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxRegEx = new System.Windows.Forms.CheckBox();
			this.comboBoxPatterns = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// textFind
			// 
			this.textFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textFind.HideSelection = false;
			this.textFind.Location = new System.Drawing.Point(97, 7);
			this.textFind.Name = "textFind";
			this.textFind.Size = new System.Drawing.Size(263, 20);
			this.textFind.TabIndex = 0;
			this.textFind.TextChanged += new System.EventHandler(this.textFind_TextChanged);
			this.textFind.Enter += new System.EventHandler(this.textFind_Enter);
			// 
			// buttonFindNext
			// 
			this.buttonFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFindNext.AutoSize = true;
			this.buttonFindNext.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonFindNext.Enabled = false;
			this.buttonFindNext.Location = new System.Drawing.Point(237, 33);
			this.buttonFindNext.Name = "buttonFindNext";
			this.buttonFindNext.Size = new System.Drawing.Size(62, 23);
			this.buttonFindNext.TabIndex = 2;
			this.buttonFindNext.Text = "&Find Next";
			this.buttonFindNext.UseVisualStyleBackColor = true;
			this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
			// 
			// buttonFindCancel
			// 
			this.buttonFindCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFindCancel.AutoSize = true;
			this.buttonFindCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonFindCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonFindCancel.Location = new System.Drawing.Point(305, 33);
			this.buttonFindCancel.Name = "buttonFindCancel";
			this.buttonFindCancel.Size = new System.Drawing.Size(50, 23);
			this.buttonFindCancel.TabIndex = 3;
			this.buttonFindCancel.Text = "Cancel";
			this.buttonFindCancel.UseVisualStyleBackColor = true;
			this.buttonFindCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.AutoSize = true;
			this.checkBoxMatchCase.Location = new System.Drawing.Point(12, 37);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.Size = new System.Drawing.Size(82, 17);
			this.checkBoxMatchCase.TabIndex = 1;
			this.checkBoxMatchCase.Text = "Match &case";
			this.checkBoxMatchCase.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Fi&nd what:";
			// 
			// checkBoxRegEx
			// 
			this.checkBoxRegEx.AutoSize = true;
			this.checkBoxRegEx.Location = new System.Drawing.Point(12, 64);
			this.checkBoxRegEx.Name = "checkBoxRegEx";
			this.checkBoxRegEx.Size = new System.Drawing.Size(58, 17);
			this.checkBoxRegEx.TabIndex = 5;
			this.checkBoxRegEx.Text = "R&egEx";
			this.checkBoxRegEx.UseVisualStyleBackColor = true;
			this.checkBoxRegEx.CheckedChanged += new System.EventHandler(this.checkBoxRegEx_CheckedChanged);
			// 
			// comboBoxPatterns
			// 
			this.comboBoxPatterns.Location = new System.Drawing.Point(97, 62);
			this.comboBoxPatterns.MaxDropDownItems = 15;
			this.comboBoxPatterns.Name = "comboBoxPatterns";
			this.comboBoxPatterns.Size = new System.Drawing.Size(170, 21);
			this.comboBoxPatterns.TabIndex = 6;
			// 
			// Find
			// 
			this.AcceptButton = this.buttonFindNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.buttonFindCancel;
			this.ClientSize = new System.Drawing.Size(372, 88);
			this.Controls.Add(this.comboBoxPatterns);
			this.Controls.Add(this.checkBoxRegEx);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.textFind);
			this.Controls.Add(this.buttonFindCancel);
			this.Controls.Add(this.buttonFindNext);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(2000, 122);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(380, 122);
			this.Name = "Find";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Find_FormClosed);
			this.Load += new System.EventHandler(this.Find_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

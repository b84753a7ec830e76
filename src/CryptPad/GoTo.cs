/*
 * Moves the owning editor's caret to the start of a chosen line. The box opens with the caret's
 * line, counted from 1. OK accepts only a number from 1 to the last line; otherwise it shows the
 * range and keeps the dialog open.
 */
namespace CryptPad
{
	using Messagebox_Class;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	public class GoTo : Form
	{
		private CryptPad Crypt_Pad;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textLine;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		// Constructor
		public GoTo()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			Font = SystemFonts.MessageBoxFont;
		}
		private void GoTo_Load(object sender, EventArgs e)
		{
			Crypt_Pad = (CryptPad)Owner;
			// Lines are counted as the status bar counts them, from 1.
			textLine.Text = (Crypt_Pad.txtBody.GetLineFromCharIndex(Crypt_Pad.txtBody.SelectionStart) + 1).ToString();
			textLine.SelectAll();
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			int line;
			int last = Crypt_Pad.txtBody.GetLineFromCharIndex(Crypt_Pad.txtBody.TextLength) + 1;
			if (!int.TryParse(textLine.Text, out line) || 1 > line || last < line)
			{
				Messagebox.Show("The line number must be from 1 to " + last + "!");
				textLine.SelectAll();
				textLine.Focus();
				return;
			}
			// Turns the number back into a 0-based line and selects nothing at its first
			// character.
			Crypt_Pad.SelectScroll(Crypt_Pad.txtBody.GetFirstCharIndexFromLine(line - 1), 0);
			DialogResult = DialogResult.OK;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textLine = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "&Line number:";
			// 
			// textLine
			// 
			this.textLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textLine.Location = new System.Drawing.Point(97, 7);
			this.textLine.Name = "textLine";
			this.textLine.Size = new System.Drawing.Size(143, 20);
			this.textLine.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(109, 33);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(177, 33);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// GoTo
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(252, 64);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textLine);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoTo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To Line";
			this.Load += new System.EventHandler(this.GoTo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

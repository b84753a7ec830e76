/*
 * Asks for a password and stores it in the owning editor. If the editor holds a non-zero checksum,
 * OK accepts only a password with that checksum; otherwise it shows an error and keeps the dialog
 * open with the entry selected. An accepted password goes to encryption_string, as null when
 * empty, along with its checksum.
 */
namespace CryptPad
{
	using Messagebox_Class;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	public class Encryption : Form
	{
		private CryptPad Crypt_Pad;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		// Constructor
		public Encryption()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			Font = SystemFonts.MessageBoxFont;
		}
		private void Encryption_Load(object sender, EventArgs e)
		{
			// Owner must be the CryptPad form, or this cast throws.
			Crypt_Pad = (CryptPad)Owner;
		}
		/// <summary>
		/// The same rotate-and-xor as the encrypted text's checksum; never 0 for a password, since
		/// 0 stands for no password.
		/// </summary>
		private uint Checksum(string s)
		{
			uint checksum = 0;
			foreach (char c in s)
			{
				// Rotates left one bit, then xors the character: for "ab", 0 becomes 0x61, then
				// 0xC2 ^ 0x62 = 0xA0.
				checksum = ((checksum << 1) | (checksum >> 31)) ^ c;
			}
			if (0 < s.Length && 0 == checksum)
			{
				checksum = 1;
			}
			return checksum;
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string password = textPassword.Text;
			uint checksum = Checksum(password);
			// A non-zero checksum comes from an encrypted text: only its own password opens it.
			if (0 != Crypt_Pad.encryption_checksum && checksum != Crypt_Pad.encryption_checksum)
			{
				Messagebox.Show("Incorrect password!");
				textPassword.SelectAll();
				textPassword.Focus();
				return;
			}
			// An empty password stores null and checksum 0, and the check above then lets any
			// later password through.
			Crypt_Pad.encryption_string = (0 < password.Length) ? password : null;
			Crypt_Pad.encryption_checksum = checksum;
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
			this.textPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "&Password:";
			// 
			// textPassword
			// 
			this.textPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textPassword.Location = new System.Drawing.Point(97, 7);
			this.textPassword.Name = "textPassword";
			this.textPassword.Size = new System.Drawing.Size(263, 20);
			this.textPassword.TabIndex = 0;
			this.textPassword.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(229, 33);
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
			this.buttonCancel.Location = new System.Drawing.Point(297, 33);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// Encryption
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(372, 64);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Encryption";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Encryption";
			this.Load += new System.EventHandler(this.Encryption_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

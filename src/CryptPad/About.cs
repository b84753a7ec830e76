/*
 * Shows the product name with its version and the CryptPad URL constant in a fixed-size dialog
 * centred on its owner. OK is both the accept and the cancel button, so Enter and Escape each
 * close it.
 */
namespace CryptPad
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	public class About : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelURL;
		private System.Windows.Forms.Button buttonOK;
		// Constructor
		public About()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			Font = SystemFonts.MessageBoxFont;
		}
		private void About_Load(object sender, EventArgs e)
		{
			// Both labels are AutoSize, so the text filled in here resizes them.
			labelProduct.Text = Application.ProductName + " " + Application.ProductVersion;
			labelURL.Text = CryptPad.CRYPTPAD_URL;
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
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelURL = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.AutoSize = true;
			this.labelProduct.Location = new System.Drawing.Point(12, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(70, 13);
			this.labelProduct.TabIndex = 1;
			this.labelProduct.Text = "labelProduct";
			// 
			// labelURL
			// 
			this.labelURL.AutoSize = true;
			this.labelURL.Location = new System.Drawing.Point(12, 36);
			this.labelURL.Name = "labelURL";
			this.labelURL.Size = new System.Drawing.Size(52, 13);
			this.labelURL.TabIndex = 2;
			this.labelURL.Text = "labelURL";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(498, 62);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// About
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(572, 97);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelURL);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About CryptPad";
			this.Load += new System.EventHandler(this.About_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

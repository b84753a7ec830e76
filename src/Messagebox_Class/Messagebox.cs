/*
 * Shows a modal message dialog sized to fit its text. All three public Show overloads pass to
 * Messageboxform.Show. That method labels and reveals up to three right-aligned buttons for the
 * requested MessageBoxButtons, and it narrows the form to the measured text but keeps it wide
 * enough for the buttons. It then fits the height to the text and adds scroll bars when the result
 * is taller than the screen's working area. Finally it runs ShowDialog and disposes the form. When
 * the form appears, the mouse pointer moves to the default button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Messagebox_Class
{
	public static class Messagebox
	{
		public static DialogResult
		Show (
			string	text
		)
		{
			// With a null caption the title is just the product name.
			return Messageboxform.Show (text, null, MessageBoxButtons.OK);
		}

		public static DialogResult
		Show (
			string	text,
			string	caption
		)
		{
			return Messageboxform.Show (text, caption, MessageBoxButtons.OK);
		}

		public static DialogResult
		Show (
			string				text,
			string				caption,
			MessageBoxButtons	buttons
		)
		{
			return Messageboxform.Show (text, caption, buttons);
		}


		private class Messageboxform : Form
		{
			private System.ComponentModel.IContainer	components;
			public	TextBox		textMessage;
			public	Button		button1;
			public	Button		button2;
			public	Button		button3;

			/// <summary>
			/// Button the pointer is moved onto when the form is shown; Show sets it for every
			/// button choice.
			/// </summary>
			private Button		defaultbutton;

			protected override void
			Dispose (
				bool disposing
			)
			{
				if (disposing && components != null) components.Dispose ();
				base.Dispose (disposing);
			}

			private void
			InitializeComponent()
			{
				textMessage = new TextBox ();
				button1 = new Button ();
				button2 = new Button ();
				button3 = new Button ();
				this.SuspendLayout ();
				// 
				// textMessage
				// 
				textMessage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right));
				textMessage.BackColor = System.Drawing.SystemColors.Control;
				textMessage.BorderStyle = BorderStyle.None;
				textMessage.Cursor = Cursors.Default;
				textMessage.Location = new System.Drawing.Point (12, 14);
				textMessage.Margin = new Padding (3, 3, 3, 3);
				textMessage.Multiline = true;
				textMessage.Name = "textMessage";
				textMessage.ReadOnly = true;
				textMessage.Size = new System.Drawing.Size (570, 18);
				textMessage.TabIndex = 3;
				textMessage.Text = "Message";
				// 
				// button1
				// 
				button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
				button1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				button1.Location = new System.Drawing.Point (500, 35);
				button1.Name = "button1";
				button1.Size = new System.Drawing.Size (82, 28);
				button1.TabIndex = 2;
				button1.Text = "button1";
				button1.UseVisualStyleBackColor = true;
				button1.Click += new System.EventHandler (this.button1_Click);
				// 
				// button2
				// 
				button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
				button2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				button2.Location = new System.Drawing.Point (412, 35);
				button2.Name = "button2";
				button2.Size = new System.Drawing.Size (82, 28);
				button2.TabIndex = 1;
				button2.Text = "button2";
				button2.UseVisualStyleBackColor = true;
				button2.Click += new System.EventHandler (this.button2_Click);
				button2.Visible = false;
				// 
				// button3
				// 
				button3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
				button3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				button3.Location = new System.Drawing.Point (324, 35);
				button3.Name = "button3";
				button3.Size = new System.Drawing.Size (82, 28);
				button3.TabIndex = 0;
				button3.Text = "button3";
				button3.UseVisualStyleBackColor = true;
				button3.Click += new System.EventHandler (this.button3_Click);
				button3.Visible = false;
				// 
				// Messagebox
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF (10, 18);
				this.AutoScaleMode = AutoScaleMode.Font;
				CancelButton = button1;
				ClientSize = new System.Drawing.Size (594, 75);
				this.Controls.Add (button3);
				this.Controls.Add (button2);
				this.Controls.Add (button1);
				this.Controls.Add (textMessage);
				FormBorderStyle = FormBorderStyle.FixedDialog;
				Margin = new System.Windows.Forms.Padding (5, 4, 5, 4);
				MaximizeBox = false;
				MinimizeBox = false;
				this.Name = "Messagebox";
				ShowIcon = false;
				ShowInTaskbar = false;
				SizeGripStyle = SizeGripStyle.Hide;
				StartPosition = FormStartPosition.CenterParent;
				Shown += new EventHandler (this.Messagebox_Shown);
				this.ResumeLayout (false);
				this.PerformLayout ();
			}

			public static DialogResult
			Show (
				string				text,
				string				caption,
				MessageBoxButtons	buttons
			)
			{
				Messageboxform	form = new Messageboxform ();

				int	buttonspace;

				switch (buttons)
				{
				// AbortRetryIgnore, RetryCancel and any other value get the single OK button.
				case MessageBoxButtons.AbortRetryIgnore:
				case MessageBoxButtons.OK:
				default:
					form.button1.Text = "OK";
					form.button1.DialogResult = DialogResult.OK;
					form.button1.TabIndex = 0;
					form.defaultbutton = form.button1;
					form.AcceptButton = form.button1;
					// buttonspace spans from the leftmost visible button to the right edge of
					// button1; the width limit below uses it.
					buttonspace = form.button1.Right - form.button1.Left;
					break;
				case MessageBoxButtons.OKCancel:
					// button1 is the rightmost button and the one Escape triggers through
					// CancelButton, so in multi-button layouts it carries Cancel or No, and the
					// other buttons appear to its left.
					form.button1.Text = "Cancel";
					form.button1.DialogResult = DialogResult.Cancel;

					form.button2.Text = "OK";
					form.button2.DialogResult = DialogResult.OK;
					form.button2.TabIndex = 0;
					form.button2.Visible = true;
					form.defaultbutton = form.button2;
					form.AcceptButton = form.button2;
					buttonspace = form.button1.Right - form.button2.Left;
					break;
				case MessageBoxButtons.YesNo:
					form.button1.Text = "No";
					form.button1.DialogResult = DialogResult.No;

					form.button2.Text = "Yes";
					form.button2.DialogResult = DialogResult.Yes;
					form.button2.TabIndex = 0;
					form.button2.Visible = true;
					form.defaultbutton = form.button2;
					form.AcceptButton = form.button2;
					buttonspace = form.button1.Right - form.button2.Left;
					break;
				case MessageBoxButtons.YesNoCancel:
					form.button1.Text = "Cancel";
					form.button1.DialogResult = DialogResult.Cancel;

					form.button2.Text = "No";
					form.button2.DialogResult = DialogResult.No;
					form.button2.Visible = true;

					form.button3.Text = "Yes";
					form.button3.DialogResult = DialogResult.Yes;
					form.button3.TabIndex = 0;
					form.button3.Visible = true;
					form.defaultbutton = form.button3;
					form.AcceptButton = form.button3;
					buttonspace = form.button1.Right - form.button3.Left;
					break;
				}

				Graphics	graphics = form.CreateGraphics ();
				SizeF	size = graphics.MeasureString (
						text, form.textMessage.Font, form.textMessage.Width);
				graphics.Dispose ();

				// Worked example: text measuring 200 px gives newsize 210. The text box is 570
				// wide, so 360 px come off the form. With YesNoCancel, buttonspace is 582 − 324 =
				// 258, and 210 < 258, so only 570 − 258 = 312 px are removed and all three buttons
				// still fit.
				int	newsize = (int) size.Width + 10;

				if (form.textMessage.Width > newsize)
				{
					newsize = form.textMessage.Width - newsize;
					if (form.textMessage.Width - newsize < buttonspace)
						newsize = form.textMessage.Width - buttonspace;

					form.Width -= newsize;
				}

				// The text box is anchored top and bottom, so it grows by whatever the form grows;
				// this swaps its current height for the measured text height.
				int	height = form.Height + (int) size.Height - form.textMessage.Height;

				Rectangle	workingarea = Screen.GetWorkingArea (form);
				if (workingarea.Height < height)
				{
					form.textMessage.ScrollBars = ScrollBars.Both;
					// When the form is too tall for the screen, scroll bars are added and the form
					// height is capped below the working area's height.
					height = workingarea.Height - form.textMessage.Height;
				}

				form.Height = height;
				// Mono gives a multiline text box back the height it was last set to when its window
				// is made, not the one its anchors gave it: set that one.
				form.textMessage.Height = form.textMessage.Height;
				form.textMessage.Text = text;
				form.Text = Application.ProductName;
				if (caption != null) form.Text += " - " + caption;

				// ShowDialog blocks until a button closes the form, and the result is kept before
				// Dispose.
				DialogResult	result = form.ShowDialog ();
				form.Dispose ();
				return result;
			}


			public
			Messageboxform ()
				: base ()
			{
				InitializeComponent ();
				this.Font = System.Drawing.SystemFonts.MessageBoxFont;
			}

			private void
			Messagebox_Shown (
				object			sender,
				System.EventArgs	e
			)
			{
				if (defaultbutton == null) return;

				// The centre of the default button in its own coordinates is converted to screen
				// coordinates for Cursor.Position.
				Point point = new Point (defaultbutton.Width / 2, defaultbutton.Height / 2);
				point = defaultbutton.PointToScreen (point);

				Cursor.Position = point;
			}

			private void
			button1_Click (
				object			sender,
				System.EventArgs	e
			)
			{
				// The clicked button's DialogResult becomes the form's, so Close only has to end
				// the dialog.
				Close ();
			}

			private void
			button2_Click (
				object			sender,
				System.EventArgs	e
			)
			{
				Close ();
			}
			private void
			button3_Click (
				object			sender,
				System.EventArgs	e
			)
			{
				Close ();
			}
		}
	}
}

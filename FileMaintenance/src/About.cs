/*
 * A fixed-size About dialog laid out entirely in code, with one label and one OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FileMaintenance
	{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class About : Form
		{
		private Label labelProduct = new Label();
		private Button buttonOK = new Button();

		public About()
			{
			this.labelProduct.AutoSize = true;
			this.labelProduct.Location = new Point(16, 16);
			// The \n puts the version on a second line of the auto-sized label.
			this.labelProduct.Text = "Juice File Maintenance\nVersion " + Application.ProductVersion;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(90, 70);
			this.buttonOK.Text = "OK";
			this.AcceptButton = this.buttonOK;
			// OK is both the accept and the cancel button, so Enter and Esc both close the dialog
			// with OK.
			this.CancelButton = this.buttonOK;
			this.ClientSize = new Size(256, 108);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			}
		}
	}

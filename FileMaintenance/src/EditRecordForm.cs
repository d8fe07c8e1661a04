using System;
using System.Drawing;
using System.Windows.Forms;

namespace FileMaintenance
	{
	/// <summary>
	/// The frame of the edit dialogs: a label and a control for each of the record's fields, then
	/// Save and Cancel. ChangesMade is true only after Save has written the fields into the record;
	/// Cancel leaves the record as it was.
	/// </summary>
	public abstract class EditRecordForm : Form
		{
		public bool ChangesMade { get; private set; }
		private TableLayoutPanel fieldTable = new TableLayoutPanel();
		private Button buttonSave = new Button();
		private Button buttonCancel = new Button();

		protected EditRecordForm(string title)
			{
			this.fieldTable.AutoSize = true;
			this.fieldTable.ColumnCount = 2;
			this.fieldTable.Location = new Point(8, 8);
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonCancel;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = title;
			this.Controls.Add(this.fieldTable);
			}

		/// <summary>
		/// Adds one field's row and returns its control.
		/// </summary>
		protected T AddField<T>(string label, T control) where T : Control
			{
			this.fieldTable.Controls.Add(new Label() { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			control.Width = 260;
			this.fieldTable.Controls.Add(control);
			return control;
			}

		/// <summary>
		/// A box for a number with the given decimal places; the number must not be negative.
		/// </summary>
		protected static NumericUpDown NumberBox(decimal value, int decimalPlaces)
			{
			return new NumericUpDown() { Maximum = 1000000M, DecimalPlaces = decimalPlaces, Value = value };
			}

		protected override void OnLoad(EventArgs e)
			{
			// The buttons come last, after the rows the derived form added.
			FlowLayoutPanel buttons = new FlowLayoutPanel() { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
			buttons.Controls.Add(this.buttonCancel);
			buttons.Controls.Add(this.buttonSave);
			this.fieldTable.Controls.Add(buttons);
			this.fieldTable.SetColumnSpan(buttons, 2);
			base.OnLoad(e);
			}

		/// <summary>
		/// Writes the fields into the record; false keeps the dialog open and the record as it was.
		/// </summary>
		protected abstract bool SaveTheChanges();

		private void buttonSave_Click(object sender, EventArgs e)
			{
			if (!this.SaveTheChanges())
				{
				return;
				}
			this.ChangesMade = true;
			this.DialogResult = DialogResult.OK;
			}
		}
	}

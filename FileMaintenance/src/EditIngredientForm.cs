/*
 * The constructor adds one labelled row per ingredient field through the base form's AddField,
 * each filled from the ingredient. SaveTheChanges, which the base form's Save button calls, writes
 * every control back into that same ingredient object. Nothing is written until Save. A refused
 * name writes nothing at all, because the name check runs before the first field is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CoreRecords;

namespace FileMaintenance
	{
	/// <summary>
	/// Edits an ingredient's own fields. Percentages are shown as percent and stored as fractions.
	/// A name that another ingredient of the file has is refused.
	/// </summary>
	public class EditIngredientForm : EditRecordForm
		{
		/// <summary>
		/// Only read to look for another ingredient with the new name.
		/// </summary>
		private JuiceData TheData;
		private Ingredient TheIngredient;
		private TextBox textBoxName;
		private TextBox textBoxManufacturer;
		private TextBox textBoxVendor;
		private TextBox textBoxFolder;
		private TextBox textBoxLocation;
		private NumericUpDown numericPercentage;
		private NumericUpDown numericPGPercentage;
		private NumericUpDown numericVGPercentage;
		private NumericUpDown numericNicotine;
		private NumericUpDown numericDropsPerML;
		private NumericUpDown numericGramsPerML;
		private NumericUpDown numericInventory;
		private CheckBox checkBoxDeactivated;
		private TextBox textBoxNotes;

		public EditIngredientForm(JuiceData theData, Ingredient theIngredient) : base("Edit ingredient")
			{
			this.TheData = theData;
			this.TheIngredient = theIngredient;
			this.textBoxName = this.AddField("Name", new TextBox() { Text = theIngredient.Name });
			this.textBoxManufacturer = this.AddField("Manufacturer", new TextBox() { Text = theIngredient.ManufacturerName });
			this.textBoxVendor = this.AddField("Vendor", new TextBox() { Text = theIngredient.Vendor });
			this.textBoxFolder = this.AddField("Folder", new TextBox() { Text = theIngredient.FolderName });
			this.textBoxLocation = this.AddField("Location", new TextBox() { Text = theIngredient.IngredientLocation });
			// Shown as percent: a stored 0.125 appears as 12.50. NumberBox accepts 0 to 1,000,000,
			// so a scaled value outside that range makes setting Value throw.
			this.numericPercentage = this.AddField("Default %", NumberBox(theIngredient.DefaultPercentage * 100M, 2));
			this.numericPGPercentage = this.AddField("PG %", NumberBox(theIngredient.DefaultPGPercentage * 100M, 2));
			this.numericVGPercentage = this.AddField("VG %", NumberBox(theIngredient.DefaultVGPercentage * 100M, 2));
			this.numericNicotine = this.AddField("Nicotine mg/ml", NumberBox(theIngredient.DefaultMGNicotineLevel, 2));
			this.numericDropsPerML = this.AddField("Drops per ml", NumberBox(theIngredient.DefaultDropsPerML, 2));
			// Four decimal places here, against two for the other numbers.
			this.numericGramsPerML = this.AddField("Grams per ml", NumberBox(theIngredient.DefaultGramsPerML, 4));
			this.numericInventory = this.AddField("In inventory", NumberBox(theIngredient.AmountInInventory, 2));
			this.checkBoxDeactivated = this.AddField("Deactivated", new CheckBox() { Checked = theIngredient.Deactivated });
			this.textBoxNotes = this.AddField("Notes", new TextBox() { Text = theIngredient.DefaultNotes, Multiline = true, Height = 80 });
			}

		protected override bool SaveTheChanges()
			{
			// Trimmed once and used for both the check and the store, so " Vanilla " clashes with
			// "Vanilla".
			string newName = this.textBoxName.Text.Trim();
			// The reference test skips this ingredient itself, so keeping its own name is not a
			// clash. The == test is case-sensitive, so "vanilla" and "Vanilla" may both exist, and
			// an empty name passes unless another ingredient is already unnamed.
			if (this.TheData.AllIngredients.Any(ingredient => ingredient != this.TheIngredient && ingredient.Name == newName))
				{
				MessageBox.Show("Ingredient with the same name already exists.", "Duplicate name",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
				}
			// Recipes of the file point at this same object, so they follow a new name.
			this.TheIngredient.Name = newName;
			// Only the name is trimmed; these text fields are stored exactly as typed.
			this.TheIngredient.ManufacturerName = this.textBoxManufacturer.Text;
			this.TheIngredient.Vendor = this.textBoxVendor.Text;
			this.TheIngredient.FolderName = this.textBoxFolder.Text;
			this.TheIngredient.IngredientLocation = this.textBoxLocation.Text;
			// Back to a fraction: 12.5 entered gives 0.125.
			this.TheIngredient.DefaultPercentage = this.numericPercentage.Value / 100M;
			this.TheIngredient.DefaultPGPercentage = this.numericPGPercentage.Value / 100M;
			this.TheIngredient.DefaultVGPercentage = this.numericVGPercentage.Value / 100M;
			// The remaining numbers are stored as entered, with no scaling.
			this.TheIngredient.DefaultMGNicotineLevel = this.numericNicotine.Value;
			this.TheIngredient.DefaultDropsPerML = this.numericDropsPerML.Value;
			this.TheIngredient.DefaultGramsPerML = this.numericGramsPerML.Value;
			this.TheIngredient.AmountInInventory = this.numericInventory.Value;
			this.TheIngredient.Deactivated = this.checkBoxDeactivated.Checked;
			this.TheIngredient.DefaultNotes = this.textBoxNotes.Text;
			return true;
			}
		}
	}

/*
 * Edits one recipe in a dialog. The constructor fills one row per field from the recipe through
 * the base form's AddField. On Save, SaveTheChanges checks the name and writes the fields back, or
 * returns false to keep the dialog open with the recipe unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CoreRecords;

namespace FileMaintenance
	{
	/// <summary>
	/// Edits a recipe's own fields. The calculated values and the last made date belong to the
	/// calculator and are not shown. A name that another recipe of the file has is refused.
	/// </summary>
	public class EditRecipeForm : EditRecordForm
		{
		private JuiceData TheData;
		private Recipe TheRecipe;
		private TextBox textBoxName;
		private TextBox textBoxCategory;
		private NumericUpDown numericRating;
		private NumericUpDown numericDaysToSteep;
		private TextBox textBoxNotes;

		public EditRecipeForm(JuiceData theData, Recipe theRecipe) : base("Edit recipe")
			{
			this.TheData = theData;
			this.TheRecipe = theRecipe;
			this.textBoxName = this.AddField("Name", new TextBox() { Text = theRecipe.Name });
			this.textBoxCategory = this.AddField("Category", new TextBox() { Text = theRecipe.RecipeCategory });
			// With 0 decimal places the boxes hold whole numbers. The stored value must fit
			// NumberBox's range of 0 to 1000000, or setting Value throws.
			this.numericRating = this.AddField("Rating", NumberBox(theRecipe.RecipeRating, 0));
			this.numericDaysToSteep = this.AddField("Days to steep", NumberBox(theRecipe.DaysToSteep, 0));
			this.textBoxNotes = this.AddField("Notes", new TextBox() { Text = theRecipe.Notes, Multiline = true, Height = 80 });
			}

		protected override bool SaveTheChanges()
			{
			string newName = this.textBoxName.Text.Trim();
			// Comparing by reference skips the recipe itself, so keeping its own name passes. The
			// test uses the trimmed name and is case-sensitive, so "Mint " clashes with "Mint" but
			// "mint" does not.
			if (this.TheData.AllRecipes.Any(recipe => recipe != this.TheRecipe && recipe.Name == newName))
				{
				MessageBox.Show("Recipe with the same name already exists.", "Duplicate name",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
				}
			// Nothing is written before the check passes, so a refused save leaves every field as
			// it was.
			this.TheRecipe.Name = newName;
			this.TheRecipe.RecipeCategory = this.textBoxCategory.Text;
			this.TheRecipe.RecipeRating = (int)this.numericRating.Value;
			this.TheRecipe.DaysToSteep = (int)this.numericDaysToSteep.Value;
			this.TheRecipe.Notes = this.textBoxNotes.Text;
			return true;
			}
		}
	}

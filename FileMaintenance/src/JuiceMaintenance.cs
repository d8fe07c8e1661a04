using System;
using System.Linq;
using System.Windows.Forms;

using CoreRecords;

namespace FileMaintenance
	{
	/// <summary>
	/// The recipes and ingredients of the two files, as the list boxes show them. Each list is a
	/// BindingSource over the file's own JuiceData list, so changes go into the data that Save
	/// writes, and NewFile1/NewFile2 switch the bound lists to the new file.
	/// </summary>
	public class JuiceMaintenance
		{
		public BindingSource File1RecipeList { get; } = new BindingSource();
		public BindingSource File1IngredientList { get; } = new BindingSource();
		public BindingSource File2RecipeList { get; } = new BindingSource();
		public BindingSource File2IngredientList { get; } = new BindingSource();
		private JuiceData File1Data;
		private JuiceData File2Data;

		public JuiceMaintenance(JuiceData file1, JuiceData file2)
			{
			this.NewFile1(file1);
			this.NewFile2(file2);
			}

		public void NewFile1(JuiceData file1)
			{
			this.File1Data = file1;
			this.File1RecipeList.DataSource = file1.AllRecipes;
			this.File1IngredientList.DataSource = file1.AllIngredients;
			}

		public void NewFile2(JuiceData file2)
			{
			this.File2Data = file2;
			this.File2RecipeList.DataSource = file2.AllRecipes;
			this.File2IngredientList.DataSource = file2.AllIngredients;
			}

		/// <summary>
		/// Adds a Recipe or an Ingredient to file 1.
		/// </summary>
		public void AddItemToFile1(object item)
			{
			AddItem(this.File1Data, this.File1RecipeList, this.File1IngredientList, item);
			}

		public void AddItemToFile2(object item)
			{
			AddItem(this.File2Data, this.File2RecipeList, this.File2IngredientList, item);
			}

		/// <summary>
		/// Removes a Recipe or an Ingredient from file 1.
		/// </summary>
		public void DeleteItemFromFile1(object item)
			{
			(item is Recipe ? this.File1RecipeList : this.File1IngredientList).Remove(item);
			}

		public void DeleteItemFromFile2(object item)
			{
			(item is Recipe ? this.File2RecipeList : this.File2IngredientList).Remove(item);
			}

		/// <summary>
		/// False while a recipe of file 1 uses an ingredient of that name.
		/// </summary>
		public bool CanIngredientBeMovedFromFile1(Ingredient ingredient)
			{
			return !IsIngredientUsed(this.File1Data, ingredient);
			}

		public bool CanIngredientBeMovedFromFile2(Ingredient ingredient)
			{
			return !IsIngredientUsed(this.File2Data, ingredient);
			}

		private static bool IsIngredientUsed(JuiceData data, Ingredient ingredient)
			{
			return data.AllRecipes.Any(recipe => recipe.AllIngredients.Any(entry => entry.RecipeIngredient.Name == ingredient.Name));
			}

		/// <summary>
		/// A recipe brings along the ingredients that the file lacks; its other entries are pointed
		/// at the file's own ingredients of the same name.
		/// </summary>
		private static void AddItem(JuiceData data, BindingSource recipes, BindingSource ingredients, object item)
			{
			Recipe recipe = item as Recipe;
			if (recipe == null)
				{
				ingredients.Add(item);
				return;
				}
			foreach (RecipeEntry entry in recipe.AllIngredients)
				{
				Ingredient fileIngredient = data.FindIngredient(entry.RecipeIngredient.Name);
				if (fileIngredient == null)
					{
					ingredients.Add(entry.RecipeIngredient);
					}
				else
					{
					entry.RecipeIngredient = fileIngredient;
					}
				}
			recipes.Add(recipe);
			}
		}
	}

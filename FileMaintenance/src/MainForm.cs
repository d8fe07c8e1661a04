using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

using CoreRecords;

namespace FileMaintenance
	{
	/// <summary>
	/// MAin form of our application
	/// </summary>
	public partial class MainForm : Form
		{
		/// <summary>
		/// ctrl key used for copy when doing drag and drop
		/// </summary>
		private const int ctrlKey = 8;
		/// <summary>
		/// tag used on recipe listboxes
		/// </summary>
		private const string RecipeTag = "R";
		/// <summary>
		/// tag used on ingredient listboxes
		/// </summary>
		private const string IngredientTag = "I";

		/// <summary>
		/// The label text doubles as state. labelFile1_TextChanged and labelFile2_TextChanged
		/// enable Save only when the label does not read this text.
		/// </summary>
		private const string NewFileLabel = "New File";

		/// <summary>
		/// GetJuiceData sets both. FileName stays null unless a file was loaded; PathName keeps the
		/// path picked in the dialog even if loading it failed.
		/// </summary>
		private string FileName = "";
		private string PathName = "";

		private JuiceData File1JuiceData;
		private JuiceData File2JuiceData;
		private bool File1Updated = false;
		private bool File2Updated = false;
		private JuiceMaintenance JuiceMaint;
		private DefaultOptions OurDefaultOptions;
		/// <summary>
		/// Set while one splitter handler moves the other container, so the second handler returns
		/// at once.
		/// </summary>
		private bool ignoreSplitterMovedEvent = false;
		/// <summary>
		/// When true, closing skips the unsaved-changes prompt.
		/// </summary>
		private bool forceClose = false;

		/// <summary>
		/// This is the main juice file maintenance form
		/// </summary>
		public MainForm()
			{
			this.InitializeComponent();

			// The auto update item only works under ClickOnce, so it stays hidden otherwise.
			if (ClickOnceInstaller.AreWeClickOnceInstalled())
				{
				this.autoUpdateToolStripMenuItem.Visible = true;
				}

			OurDefaultOptions = DefaultOptions.LoadDefaults();
			this.listBoxFile1Ingredients.Tag = IngredientTag;
			this.listBoxFile2Ingredients.Tag = IngredientTag;
			this.listBoxFile1Recipes.Tag = RecipeTag;
			this.listBoxFile2Recipes.Tag = RecipeTag;

			 // load last open files for the two files or defaults
			// load file1JuiceData
			string lastFile1 = Properties.Settings.Default.LastOpenedFile1;
			File1JuiceData = this.LoadLastOpenFile(lastFile1);

			// If there is no date of the file then load the default last file opened
			bool lastFile1Failed = false;
			if (this.File1JuiceData == null)
				{
				// File 1 falls back to the default file here. lastFile1Failed then stops File 2
				// from also falling back to that same default file.
				lastFile1Failed = true;
				lastFile1 = OurDefaultOptions.LastOpenedFile;
				this.File1JuiceData = LoadLastOpenFile(lastFile1);
				if (File1JuiceData != null)
					{
					// Only a successful fallback load replaces the remembered path for File 1.
					Properties.Settings.Default.LastOpenedFile1 = lastFile1;
					}
				}
			// if there was no data from the default then create a new gile1JuiceData
			if (this.File1JuiceData == null)
				{
				// Setting the label to NewFileLabel fires labelFile1_TextChanged, which disables
				// Save because there is no path yet.
				this.File1JuiceData = new JuiceData(true, null);
				this.labelFile1.Text = NewFileLabel;
				}
			else
				{
				// lastFile1 now holds whichever path actually loaded, the remembered one or the
				// default.
				this.labelFile1.Text = Path.GetFileName(lastFile1);
				}

			// File 2
			string lastFile2 = Properties.Settings.Default.LastOpenedFile2;
			this.File2JuiceData = LoadLastOpenFile(lastFile2);

			// If there is no date of the file then load the default last file opened
			if (this.File2JuiceData == null && !lastFile1Failed)
				{
				lastFile2 = OurDefaultOptions.LastOpenedFile;
				this.File2JuiceData = LoadLastOpenFile(lastFile2);
				if (File2JuiceData != null)
					{
					Properties.Settings.Default.LastOpenedFile2 = lastFile2;
					}
				}
			// if there was no data from the default then create a new fileJuiceData
			if (this.File2JuiceData == null)
				{
				this.File2JuiceData = new JuiceData(true, null);
				this.labelFile2.Text = NewFileLabel;
				}
			else
				{
				this.labelFile2.Text = Path.GetFileName(lastFile2);
				}
			// Saved once, after either fallback may have changed the remembered paths.
			Properties.Settings.Default.Save();

			// By here both data sets are non-null, either loaded or new. The list boxes bind to
			// JuiceMaint's lists, not to JuiceData.
			this.JuiceMaint = new JuiceMaintenance(this.File1JuiceData, this.File2JuiceData);

			this.listBoxFile1Ingredients.DataSource = this.JuiceMaint.File1IngredientList;
			this.listBoxFile1Recipes.DataSource = this.JuiceMaint.File1RecipeList;

			this.listBoxFile2Ingredients.DataSource = this.JuiceMaint.File2IngredientList;
			this.listBoxFile2Recipes.DataSource = this.JuiceMaint.File2RecipeList;

			// set splitters to our point
			decimal mySplitPercent = .88M;

			// The cast drops the fraction. A width of 1000 gives 880, and 999 gives 879 (from
			// 879.12).
			int mySplit = (int)(this.splitContainerFile1.Width * mySplitPercent);
			this.splitContainerFile1.SplitterDistance = mySplit;

			mySplit = (int)(this.splitContainerFile2.Width * mySplitPercent);
			this.splitContainerFile2.SplitterDistance = mySplit;
			}

		/// <summary>
		/// Determines if the calculator is running
		/// </summary>
		/// <returns></returns>
		private bool IsJuiceCalculatorRunning()
			{
			// The name has no extension. This only warns; startup, opening and saving go on either
			// way.
			Process[] p = Process.GetProcessesByName("EJuiceCalculator");
			if (p.Length > 0)
				{
				MessageBox.Show("EJuiceCalculator is running and should be closed if working with the same juice file. Updates may be lost", 
					"Calculator running",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return true;
				}
			return false;
			}

		/// <summary>
		/// Process the drag drop event from recipe/ingredient form
		/// </summary>
		/// <param name="dragInfo"></param>
		private void ProcessData(DragDropEventRecord dragInfo)
			{
			// if move operation the remove the item(s) fromthe original spot
			if (dragInfo.MoveOperation)
				{
				// The source side is emptied first. Only one kind is handled per record:
				// ingredients if any are present, otherwise recipes.
				if (dragInfo.SourceIngredients != null && dragInfo.SourceIngredients.Count > 0)
					{
					// delete the ingredient(s)
					foreach (Ingredient sourceIngredient in dragInfo.SourceIngredients)
						{
						if (dragInfo.SourceControl == listBoxFile1Ingredients)
							{
							this.JuiceMaint.DeleteItemFromFile1(sourceIngredient);
							}
						else
							{
							this.JuiceMaint.DeleteItemFromFile2(sourceIngredient);
							}
						}
					}
				else if (dragInfo.SourceRecipes != null && dragInfo.SourceRecipes.Count > 0)
					{
					// delete the recipe(s)
					foreach (Recipe sourceRecipe in dragInfo.SourceRecipes)
						{
						if (dragInfo.SourceControl == listBoxFile1Recipes)
							{
							this.JuiceMaint.DeleteItemFromFile1(sourceRecipe);
							}
						else
							{
							this.JuiceMaint.DeleteItemFromFile2(sourceRecipe);
							}
						}
					}
				// record there was a change
				if (dragInfo.SourceControl == listBoxFile1Recipes || dragInfo.SourceControl == listBoxFile1Ingredients)
					{
					File1Updated = true;
					}
				else
					{
					File2Updated = true;
					}
				}


			// clone the item(s) so the original doesn't get reused
			if (dragInfo.SourceRecipes != null)
				{
				for (int i = 0; i < dragInfo.SourceRecipes.Count; i++)
					{
					// Clone after the deletes and before the adds, so the destination gets its own
					// objects. Without this, both files would hold the same Recipe or Ingredient,
					// and an edit made in one file would show up in the other.
					dragInfo.SourceRecipes[i] = (Recipe)dragInfo.SourceRecipes[i].CloneEntry();
					// the below is needed to break the reference to the original ingredient too
					foreach (RecipeEntry re in dragInfo.SourceRecipes[i].AllIngredients)
						{
						// A cloned recipe's entries still point at the source file's Ingredient
						// objects, so each entry's ingredient is cloned too. The destination then
						// keeps no reference into the source file.
						re.RecipeIngredient = (Ingredient)re.RecipeIngredient.CloneEntry();
						}
					}
				}
			if (dragInfo.SourceIngredients != null)
				{
				for (int i = 0; i < dragInfo.SourceIngredients.Count; i++)
					{
					dragInfo.SourceIngredients[i] = (Ingredient)dragInfo.SourceIngredients[i].CloneEntry();
					}
				}
			// now add to the new spot (can't add to the same spot)
			if (dragInfo.SourceIngredients != null && dragInfo.SourceIngredients.Count > 0)
				{
				// add the ingredient(s)
				foreach (Ingredient sourceIngredient in dragInfo.SourceIngredients)
					{
					if (dragInfo.DestControl == listBoxFile1Ingredients)
						{
						this.JuiceMaint.AddItemToFile1(sourceIngredient);
						}
					else
						{
						this.JuiceMaint.AddItemToFile2(sourceIngredient);
						}
					}
				}
			else if (dragInfo.SourceRecipes != null && dragInfo.SourceRecipes.Count > 0)
				{
				// add the recipe(s)
				foreach (Recipe sourceRecipe in dragInfo.SourceRecipes)
					{
					if (dragInfo.DestControl == listBoxFile1Recipes)
						{
						this.JuiceMaint.AddItemToFile1(sourceRecipe);
						}
					else
						{
						this.JuiceMaint.AddItemToFile2(sourceRecipe);
						}
					}
				}
			// The destination file is always marked changed, for copies as well as moves.
			if (dragInfo.DestControl == listBoxFile1Recipes || dragInfo.DestControl == listBoxFile1Ingredients)
				{
				File1Updated = true;
				}
			else
				{
				File2Updated = true;
				}

			// the move option refresh the source list
			if (dragInfo.MoveOperation)
				{
				// The source is rebound with deleted true, which for a recipe list leaves its
				// ingredient list alone. The destination rebind of a recipe list also rebinds that
				// file's ingredient list.
				ForceListBoxRefresh((ListBox)dragInfo.SourceControl, true);
				}

			//now refresh the destination list
			ForceListBoxRefresh((ListBox)dragInfo.DestControl, false);
			}

		/// <summary>
		/// Force a listbox manually to refresh
		/// </summary>
		/// <param name="theList"></param>
		/// <param name="deleted"> is this listbox being deleted from</param>
		private void ForceListBoxRefresh(ListBox theList, bool deleted)
			{
			// unhook and rehook to refresh listbox
			if ((string)theList.Tag == RecipeTag)
				{
				if (theList == listBoxFile1Recipes)
					{
					// Assigning the same list to DataSource again does not rebind, so it is set to
					// null first. That makes the ListBox reread the list after items were added or
					// removed.
					this.listBoxFile1Recipes.DataSource = null;
					this.listBoxFile1Recipes.DataSource = this.JuiceMaint.File1RecipeList;
					if (!deleted)
						{
						this.listBoxFile1Ingredients.DataSource = null;
						this.listBoxFile1Ingredients.DataSource = this.JuiceMaint.File1IngredientList;
						}
					}
				else
					{
					this.listBoxFile2Recipes.DataSource = null;
					this.listBoxFile2Recipes.DataSource = this.JuiceMaint.File2RecipeList;
					if (!deleted)
						{
						this.listBoxFile2Ingredients.DataSource = null;
						this.listBoxFile2Ingredients.DataSource = this.JuiceMaint.File2IngredientList;
						}
					}
				}
			else
				{
				if (theList == listBoxFile1Ingredients)
					{
					this.listBoxFile1Ingredients.DataSource = null;
					this.listBoxFile1Ingredients.DataSource = this.JuiceMaint.File1IngredientList;
					}
				else
					{
					this.listBoxFile2Ingredients.DataSource = null;
					this.listBoxFile2Ingredients.DataSource = this.JuiceMaint.File2IngredientList;
					}
				}
			}

		/// <summary>
		/// Load the last file opened
		/// </summary>
		/// <param name="pathName"></param>
		/// <returns></returns>
		private JuiceData LoadLastOpenFile(string pathName)
			{
			// A null or blank path returns null without touching the disk, so the constructor's
			// fallback runs.
			if (pathName == null || pathName.Trim() == "")
				{
				return null;
				}
			// LoadData returns null on failure. The constructor then falls back without a message
			// box.
			return JuiceData.LoadData(pathName, null, false, null);
			}

		/// <summary>
		/// Open the select file to update
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile1Open_Click(object sender, EventArgs e)
			{
			// verify if file updated, then confirm machind their choice
			// if they say no, then return
			if (File1Updated)
				{
				DialogResult myResult = MessageBox.Show("File 1 has changes that have not been saved. Do you want to continue and loose the changes?",
					"File updated",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				// Answering No keeps the current data and its changed flag.
				if (myResult == DialogResult.No)
					{
					return;
					}
				}
			// get the file name
			JuiceData newFile = this.GetJuiceData();

			// The user cancelled the open
			if (newFile == null)
				{
				return;
				}
			// else replace the old file data with the new loaded data
			this.File1JuiceData = newFile;
			this.JuiceMaint.NewFile1(File1JuiceData);

			// if we opened the file, refresh the listboxes
			if (FileName != null)
				{
				Properties.Settings.Default.LastOpenedFile1 = this.PathName;
				Properties.Settings.Default.Save();
				this.labelFile1.Text = FileName;
				}
			File1Updated = false;

			// These handlers ignore sender and e. Calling them re-syncs the Edit buttons with the
			// selection in the new lists.
			this.listBoxFile1Recipes_SelectedIndexChanged(null, null);
			this.listBoxFile1Ingredients_SelectedIndexChanged(null, null);
			}

		/// <summary>
		/// Create a new File 1
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNewFile1_Click(object sender, EventArgs e)
			{
			// verify if file updated, then confirm machind their choice
			// if they say no, then return
			if (File1Updated)
				{
				DialogResult myResult = MessageBox.Show("File 1 has changes that have not been saved. Do you want to continue and loose the changes?",
					"File updated",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (myResult == DialogResult.No)
					{
					return;
					}
				}
			// replace the old file data with the new loaded data
			this.File1JuiceData = new JuiceData(true, null);
			this.JuiceMaint.NewFile1(File1JuiceData);

			this.labelFile1.Text = NewFileLabel;
			File1Updated = false;
			this.listBoxFile1Recipes_SelectedIndexChanged(null, null);
			this.listBoxFile1Ingredients_SelectedIndexChanged(null, null);
			}

		/// <summary>
		/// Open File 2
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile2Open_Click(object sender, EventArgs e)
			{
			// verify if file updated, then confirm machind their choice
			// if they say no, then return
			if (File2Updated)
				{
				DialogResult myResult = MessageBox.Show("File 2 has changes that have not been saved. Do you want to continue and loose the changes?", 
					"File updated",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (myResult == DialogResult.No)
					{
					return;
					}
				}
			// get the file name
			JuiceData newFile = this.GetJuiceData();

			// The user cancelled the open
			if (newFile == null)
				{
				return;
				}
			// else replace the old file data with the new loaded data
			this.File2JuiceData = newFile;
			this.JuiceMaint.NewFile2(File2JuiceData);

			// if we opened the file, refresh the listboxes
			if (FileName != null)
				{
				Properties.Settings.Default.LastOpenedFile2 = this.PathName;
				Properties.Settings.Default.Save();
				this.labelFile2.Text = FileName;
				}
			File2Updated = false;
			this.listBoxFile2Recipes_SelectedIndexChanged(null, null);
			this.listBoxFile2Ingredients_SelectedIndexChanged(null, null);
			}

		/// <summary>
		/// Create a new file 2
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNewFile2_Click(object sender, EventArgs e)
			{
			// verify if file updated, then confirm machind their choice
			// if they say no, then return
			if (File2Updated)
				{
				DialogResult myResult = MessageBox.Show("File 2 has changes that have not been saved. Do you want to continue and loose the changes?",
					"File updated",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (myResult == DialogResult.No)
					{
					return;
					}
				}
			// replace the old file data with the new loaded data
			this.File2JuiceData = new JuiceData(true, null);
			this.JuiceMaint.NewFile2(File2JuiceData);

			this.labelFile2.Text = NewFileLabel;
			File2Updated = false;
			this.listBoxFile2Recipes_SelectedIndexChanged(null, null);
			this.listBoxFile2Ingredients_SelectedIndexChanged(null, null);
			}

		/// <summary>
		/// Save the data in file1 to the opened file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile1Save_Click(object sender, EventArgs e)
			{
			// Save writes to the remembered path. The button is disabled while the label reads
			// NewFileLabel, when there is no path.
			SaveTheFile1(Properties.Settings.Default.LastOpenedFile1); 
			}

		/// <summary>
		/// Save File1 in a new file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile1SaveAs_Click(object sender, EventArgs e)
			{
			// get the file name
			string newPathName = JuiceData.GetSaveFileName("",
				"xml files (*.xml)|*.xml|Encrypted xml files (*.xmlEnc)|*.xmlEnc|AllFiles (*.*)|*.*", 
				"");
			// The user cancelled the save
			if (newPathName == "")
				{
				return;
				}
			SaveTheFile1(newPathName);
			}

		/// <summary>
		/// Actually save the data
		/// </summary>
		/// <param name="pathName"></param>
		private void SaveTheFile1(string pathName)
			{
			// else save the file
			if (!File1JuiceData.SaveData(pathName, null))
				{
				// On failure the label, the remembered path and the changed flag stay as they
				// were, so the unsaved changes remain flagged.
				MessageBox.Show(JuiceData.GetLastError(), 
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
				}
			// After a Save As, later plain Saves go to the new path.
			this.labelFile1.Text = Path.GetFileName(pathName);
			// remember the last file opened
			Properties.Settings.Default.LastOpenedFile1 = pathName;
			Properties.Settings.Default.Save();
			File1Updated = false;
			}

		/// <summary>
		/// Save the data in file2 to the opened file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile2Save_Click(object sender, EventArgs e)
			{
			SaveTheFile2(Properties.Settings.Default.LastOpenedFile2); 
			}

		/// <summary>
		/// Save File2 in a new file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFile2SaveAs_Click(object sender, EventArgs e)
			{
			// get the file name
			string newPathName = JuiceData.GetSaveFileName("",
				"xml files (*.xml)|*.xml|Encrypted xml files (*.xmlEnc)|*.xmlEnc|AllFiles (*.*)|*.*", 
				"");
			// The user cancelled the save
			if (newPathName == "")
				{
				return;
				}
			SaveTheFile2(newPathName);
			}

		/// <summary>
		/// Actually save the data
		/// </summary>
		/// <param name="pathName"></param>
		private void SaveTheFile2(string pathName)
			{
			// else save the file
			if (!File2JuiceData.SaveData(pathName, null))
				{
				MessageBox.Show(JuiceData.GetLastError(),
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
				}
			this.labelFile2.Text = Path.GetFileName(pathName);
			// remember the last file opened
			Properties.Settings.Default.LastOpenedFile2 = pathName;
			Properties.Settings.Default.Save();
			File2Updated = false;
			}

		/// <summary>
		/// Get the juice data from a file
		/// </summary>
		/// <returns></returns>
		private JuiceData GetJuiceData()
			{
			// Get the path name of the xml file to open and get the data from
			FileName = null;

			// A null default directory is passed as an empty string.
			string defaultDirectory = "";
			if (OurDefaultOptions.DefaultDirectoryName != null)
				{
				defaultDirectory = OurDefaultOptions.DefaultDirectoryName;
				}
			PathName = JuiceData.GetOpenFileName(defaultDirectory, "xml files (*.xml)|*.xml|Encrypted xml files (*.xmlEnc)|*.xmlEnc|AllFiles (*.*)|*.*");
			if (PathName == "")
				{
				// On a cancel FileName is left null, and the callers keep their current data.
				return null;
				}
			// Load the file
			JuiceData newJuiceData = JuiceData.LoadData(PathName, null, false, null);
			if (newJuiceData == null)
				{
				MessageBox.Show(JuiceData.GetLastError(), 
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return null;
				}
			FileName = Path.GetFileName(PathName);
			// open the data pane
			this.splitContainerFiles.Panel2Collapsed = false;
			return newJuiceData;
			}

		#region drag and drop

		/// <summary>
		/// Event occurs when the mouse btn is down on the listbox
		/// </summary>
		/// <param name="sourceListbox"></param>
		/// <param name="e"></param>
		private void listBox_MouseDownEvent(object sourceListbox, MouseEventArgs e)
			{
			// only listboxes are handled
			if (!(sourceListbox is ListBox))
				{
				return;
				}
			ListBox theListBox = (ListBox)sourceListbox;

			// record the data to be copied
			if (theListBox == listBoxFile1Recipes)
				{
				// Re-sync the pressed list's Edit button before the drag starts.
				this.listBoxFile1Recipes_SelectedIndexChanged(null, null);
				}
			else if (theListBox == listBoxFile2Recipes)
				{
				this.listBoxFile2Recipes_SelectedIndexChanged(null, null);
				}
			else if (theListBox == listBoxFile1Ingredients)
				{
				this.listBoxFile1Ingredients_SelectedIndexChanged(null, null);
				}
			else if (theListBox == listBoxFile2Ingredients)
				{
				this.listBoxFile2Ingredients_SelectedIndexChanged(null, null);
				}

			// get the item to be dragged (if nothing selected yet, don't do anything)
			int dragIndex = theListBox.IndexFromPoint(e.X, e.Y);
			// IndexFromPoint returns -1 when no item is under the pointer, and then no drag
			// starts.
			if (dragIndex < 0)
				{
				return;
				}
			
			// item at (X, Y)
			theListBox.SelectedIndex = dragIndex;

			// create the object to put into the clipboard
			DragDropEventRecord eventRecord = new DragDropEventRecord(theListBox);

			// nothing selected so don't do anything
			if (theListBox.SelectedItems.Count == 0)
				{
				return;
				}

			// check to see if the move is disabled
			eventRecord.MoveOperation = true;
			// Recipes are always movable. For ingredients, one that JuiceMaint will not let leave
			// its file turns the whole drag into copy-only. The loop stops at the first refusal.
			if (theListBox == listBoxFile1Ingredients)
				{
				foreach (Ingredient ing in theListBox.SelectedItems)
					{
					eventRecord.MoveOperation = JuiceMaint.CanIngredientBeMovedFromFile1(ing);
					if (!eventRecord.MoveOperation)
						{
						break;
						}
					}
				}
			else if (theListBox == listBoxFile2Ingredients)
				{
				foreach (Ingredient ing in theListBox.SelectedItems)
					{
					eventRecord.MoveOperation = JuiceMaint.CanIngredientBeMovedFromFile2(ing);
					if (!eventRecord.MoveOperation)
						{
						break;
						}
					}
				}

			// set the items to be moved/copied
			if (theListBox == listBoxFile1Ingredients || theListBox == listBoxFile2Ingredients)
				{
				eventRecord.SourceIngredients = new List<Ingredient>();
				// get the selected items
				foreach (Object listItem in theListBox.SelectedItems)
					{
					eventRecord.SourceIngredients.Add((Ingredient)listItem);
					}
				}
			else
				{
				eventRecord.SourceRecipes = new List<Recipe>();
				// get the selected items
				foreach (Object listItem in theListBox.SelectedItems)
					{
					eventRecord.SourceRecipes.Add((Recipe)listItem);
					}
				}

			// A right-button drag shows the Copy/Move menu on drop instead of acting at once.
			if (e.Button == MouseButtons.Right)
				{
				eventRecord.RightMouseButton = true;
				}
			else
				{
				eventRecord.RightMouseButton = false;
				}

			//send the package
			DataObject dragData = new DataObject(eventRecord);
			// Serialize the class so it is easier to verify listbox does accept the control
			string serializationData = "DragDropEventRecord" + eventRecord.SerializeToString();
			// The record also travels as a string starting with "DragDropEventRecord". DragEnter
			// and DragDrop check for the record type itself.
			dragData.SetData(serializationData);

			// move or copy
			if (eventRecord.MoveOperation)
				{
				// The effects allowed here become e.AllowedEffect in DragEnter and DragDrop.
				// Copy-only drags can never become moves.
				theListBox.DoDragDrop(dragData, DragDropEffects.Copy | DragDropEffects.Move);
				}
			else
				{
				theListBox.DoDragDrop(dragData, DragDropEffects.Copy);
				}
			}

		/// <summary>
		/// Determine if the listbox accepts the drag/drop control
		/// </summary>
		/// <param name="destListbox"></param>
		/// <param name="e"></param>
		private void listBox_DragEnterEvent(object destListbox, DragEventArgs e)
			{
			// custom control
			if (e.Data.GetDataPresent(typeof(DragDropEventRecord)))
				{
				DragDropEventRecord drr = (DragDropEventRecord)e.Data.GetData(typeof(DragDropEventRecord));
				ListBox sourceListbox = (ListBox)drr.SourceControl;

				// fool proof checks that should fail
				if (!(destListbox is ListBox))
					{
					return; 
					}
				// The same record object is shared with DragDrop, which sets DestControl again.
				drr.DestControl = (Control)destListbox;

				// accept copy/move if the same file data is in the destination listbox
				if (sourceListbox == drr.DestControl || (String)sourceListbox.Tag != (String)drr.DestControl.Tag)
					{
					return;
					}
				// move operation?
				if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move && (e.KeyState & ctrlKey) != ctrlKey)
					{
					e.Effect = DragDropEffects.Move;
					}
				else
					{
					e.Effect = DragDropEffects.Copy;
					}
				}
			// data file being drug onto the recipe listbox (ingredients are not accepted)
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
				// is the destination listbox a recipe listbox
				if (destListbox == listBoxFile1Recipes || destListbox == listBoxFile2Recipes)
					{
					// see if we have a recipe/ingredient file
					foreach (object objData in (Array)e.Data.GetData(DataFormats.FileDrop))
						{
						string filePath = objData.ToString();
						string myExt = System.IO.Path.GetExtension(filePath).ToUpper();
						if (myExt == ".REC" || myExt == ".MIX")
							{
							// add the items to the file
							e.Effect = DragDropEffects.Copy;
							break;
							}
						}
					}
				}
			}

		/// <summary>
		/// Process a drag and drop event
		/// </summary>
		/// <param name="destListBox"></param>
		/// <param name="e"></param>
		private void listBox_DragDropEvent(object destListbox, DragEventArgs e)
			{
			// fool proof check that should fail
			if (!(destListbox is ListBox))
				{
				return;
				}

			// handle custom event from our listboxes
			if (e.Data.GetDataPresent(typeof(DragDropEventRecord)))
				{
				DragDropEventRecord drr = (DragDropEventRecord)e.Data.GetData(typeof(DragDropEventRecord));
				drr.DestControl = (Control)destListbox;
				ListBox sourceListbox = (ListBox)drr.SourceControl;

				// fool proof check of our 2 listboxes
				if (sourceListbox == drr.DestControl || (String)sourceListbox.Tag != (String)drr.DestControl.Tag)
					{
					return;
					}

				// The drop handler returns before the user picks Copy or Move from the menu, so
				// the record is parked on both items' Tag for the click handlers to read back.
				this.mnuCopy.Tag = drr;
				this.mnuMove.Tag = drr;

				if (drr.RightMouseButton)
					{
					// right mouse button display the menu (verify the drag option is allowed
					this.mnuCopy.Visible = (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy;
					this.mnuMove.Visible = (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move;
					contextMenu1.Show(drr.DestControl, new Point(20, 20));
					return;
					}
				else
					{
					// A left drag with Ctrl held copies, as DragEnter showed.
					if ((e.KeyState & ctrlKey) == ctrlKey)
						{
						drr.MoveOperation = false;
						}
					// actually move the data now
					this.ProcessData(drr);
					}
				}
			// data file being drug onto the listbox
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
				// let processsDragFile determine if it is a valid file
				Array fileArray = (Array)e.Data.GetData(DataFormats.FileDrop);
				// Files with other extensions are skipped inside ProcessDragFile.
				ProcessDragFile((ListBox)destListbox, fileArray);
				}
			}

		/// <summary>
		/// Process the draged recipe/ingredient file(s) onto one of our listboxes
		/// </summary>
		/// <param name="destListBox"></param>
		/// <param name="theFiles"></param>
		private void ProcessDragFile(ListBox destListBox, Array theFiles)
			{
			string importResults = "";

			// go through the files sent in and process them
			foreach (object objData in theFiles)
				{
				// Load the file
				string filePath = objData.ToString();
				string myExt = System.IO.Path.GetExtension(filePath).ToUpper();
				Recipe newRecipe = null;
				// Each file is handled on its own. Other extensions are ignored, and a null loader
				// result is reported and skips that file without stopping the rest.
				if (myExt == ".REC")
					{
					// get the ingredients (exception if error)
					ImportedRECData TheImportedOldRecipeData = new ImportedRECData();
					TheImportedOldRecipeData = ImportedRECData.LoadTheRecipe(filePath, TheImportedOldRecipeData);
					if (TheImportedOldRecipeData != null)
						{
						newRecipe = TheImportedOldRecipeData.TheRecipe;
						}
					}
				else if (myExt == ".MIX")
					{
					ImportedMIXData TheMixData = new ImportedMIXData();
					TheMixData = ImportedMIXData.LoadTheRecipe(TheMixData, filePath);
					if (TheMixData != null)
						{
						newRecipe = TheMixData.TheRecipe;
						}
					}
				if (newRecipe != null)
					{
					// save the recipe
					if (destListBox == listBoxFile1Recipes)
						{
						JuiceMaint.AddItemToFile1(newRecipe);
						}
					else
						{
						JuiceMaint.AddItemToFile2(newRecipe);
						}
					// Rebinding after each recipe makes every import show as it lands.
					ForceListBoxRefresh(destListBox, false);
					importResults += "Successfully imported recipe " + newRecipe.Name + "\n";
					if (destListBox == listBoxFile1Recipes)
						{
						File1Updated = true;
						}
					else
						{
						File2Updated = true;
						}
					}
				else if (myExt == ".REC" || myExt == ".MIX")
					{
					importResults += "Unable to import recipe file " + System.IO.Path.GetFileName(filePath) + "\n";
					}
				}
			if (importResults != "")
				{
				MessageBox.Show(importResults, "Import results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

		/// <summary>
		/// Copy the selected recipe/ingredient
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuCopy_Click(object sender, EventArgs e)
			{
			MenuItem mnuItem = (MenuItem)sender;
			DragDropEventRecord eventRecord = (DragDropEventRecord)mnuItem.Tag;

			// always copy when doing this manual function
			eventRecord.MoveOperation = false;

			// move the items
			ProcessData(eventRecord);
			}

		/// <summary>
		/// Move the selected recipe/ingredient
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMove_Click(object sender, EventArgs e)
			{
			MenuItem mnuItem = (MenuItem)sender;
			DragDropEventRecord eventRecord = (DragDropEventRecord)mnuItem.Tag;

			// always move when doing this manual function
			eventRecord.MoveOperation = true;

			// move the items
			ProcessData(eventRecord);
			}
		#endregion

		#region splitter movement

		private void splitContainerFile1RecipeIngredient_SplitterMoved(object sender, SplitterEventArgs e)
			{
			// prevent endless loop
			if (this.ignoreSplitterMovedEvent)
				{
				return;
				}

			// ignore this event when moved
			this.ignoreSplitterMovedEvent = true;

			// Move file 2's splitter when content view splitter moved
			splitContainerFile2RecipeIngredient.SplitterDistance = splitContainerFile1RecipeIngredient.SplitterDistance;

			this.ignoreSplitterMovedEvent = false;
			}

		private void splitContainerFile2RecipeIngredient_SplitterMoved(object sender, SplitterEventArgs e)
			{
			// prevent endless loop
			if (this.ignoreSplitterMovedEvent)
				{
				return;
				}

			// ignore this event when moved
			this.ignoreSplitterMovedEvent = true;

			// Move file 1 splitter when file 2 splitter moved
			splitContainerFile1RecipeIngredient.SplitterDistance = splitContainerFile2RecipeIngredient.SplitterDistance;

			this.ignoreSplitterMovedEvent = false;
			}
		#endregion

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
			{
			if (this.forceClose)
				{
				return;
				}
			// no files updated, no need to verify they want to exit
			if (!File1Updated && !File2Updated)
				{
				return;
				}
			// With both flags set, the prompt names both files in one message.
			string msg = "";
			if (File1Updated)
				{
				msg = "File 1 ";
				if (File2Updated)
					{
					msg += "and File 2 ";
					}
				msg += "has changes that have not been saved. Do you want to continue and loose the changes?";
				}
			else
				{
				msg = "File 2 has changes that have not been saved. Do you want to continue and loose the changes?";
				}

			DialogResult myResult = MessageBox.Show(msg,
				"File updated",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			// Yes lets the close go on; No cancels it and keeps the form open.
			if (myResult == DialogResult.Yes)
				{
				return;
				}

			// don't exit if user wants to to keep working
			e.Cancel = true;
			}
		private void MainForm_Shown(object sender, EventArgs e)
			{
			IsJuiceCalculatorRunning();
			}

		#region Edit recipe and ingredients

		private void buttonEditRecipe1_Click(object sender, EventArgs e)
			{
			if (this.listBoxFile1Recipes.SelectedIndex < 0)
				{
				return;
				}

			// edit the recipe
			Recipe currRecipe = (Recipe)this.listBoxFile1Recipes.SelectedItem;
			EditRecipeForm editRecipe = new EditRecipeForm(this.File1JuiceData, currRecipe);
			editRecipe.ShowDialog();

			// if user saved the changes refresh the display
			if (editRecipe.ChangesMade)
				{
				// Refresh repaints the owner-drawn list, so an edited recipe shows its new text.
				this.listBoxFile1Recipes.Refresh();
				File1Updated = true;
				}
			// Forms shown with ShowDialog are not disposed when closed, so each edit form is
			// disposed here.
			editRecipe.Dispose();
			}

		private void buttonEditRecipe2_Click(object sender, EventArgs e)
			{
			if (this.listBoxFile2Recipes.SelectedIndex < 0)
				{
				return;
				}

			// edit the recipe
			Recipe currRecipe = (Recipe)this.listBoxFile2Recipes.SelectedItem;
			EditRecipeForm editRecipe = new EditRecipeForm(this.File2JuiceData, currRecipe);
			editRecipe.ShowDialog();

			// if user saved the changes refresh the display
			if (editRecipe.ChangesMade)
				{
				File2Updated = true;
				this.listBoxFile2Recipes.Refresh();
				}
			editRecipe.Dispose();
			}

		private void listBoxFile1Recipes_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Edit stays enabled only while an item is selected.
			if (this.listBoxFile1Recipes.SelectedIndex < 0)
				{
				this.buttonEditRecipe1.Enabled = false;
				return;
				}
			this.buttonEditRecipe1.Enabled = true;
			}

		private void listBoxFile2Recipes_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (this.listBoxFile2Recipes.SelectedIndex < 0)
				{
				this.buttonEditRecipe2.Enabled = false;
				return;
				}
			this.buttonEditRecipe2.Enabled = true;
			}

		private void listBoxFile1Ingredients_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (this.listBoxFile1Ingredients.SelectedIndex < 0)
				{
				this.buttonEditIngredient1.Enabled = false;
				return;
				}
			this.buttonEditIngredient1.Enabled = true;
			}

		private void listBoxFile2Ingredients_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (this.listBoxFile2Ingredients.SelectedIndex < 0)
				{
				this.buttonEditIngredient2.Enabled = false;
				return;
				}
			this.buttonEditIngredient2.Enabled = true;
			}

		private void buttonEditIngredient1_Click(object sender, EventArgs e)
			{
			if (this.listBoxFile1Ingredients.SelectedIndex < 0)
				{
				return;
				}

			// edit the ingredient
			Ingredient currIngredient = (Ingredient)this.listBoxFile1Ingredients.SelectedItem;
			EditIngredientForm editIngredient = new EditIngredientForm(this.File1JuiceData, currIngredient);
			editIngredient.ShowDialog();

			// if user saved the changes record the update
			if (editIngredient.ChangesMade)
				{
				// Ingredient edits only set the flag; the ingredient list is not repainted.
				File1Updated = true;
				}
			editIngredient.Dispose();
			}

		private void buttonEditIngredient2_Click(object sender, EventArgs e)
			{
			if (this.listBoxFile2Ingredients.SelectedIndex < 0)
				{
				return;
				}

			// edit the ingredient
			Ingredient currIngredient = (Ingredient)this.listBoxFile2Ingredients.SelectedItem;
			EditIngredientForm editIngredient = new EditIngredientForm(this.File2JuiceData, currIngredient);
			editIngredient.ShowDialog();

			// if user saved the changes record the update
			if (editIngredient.ChangesMade)
				{
				File2Updated = true;
				}
			editIngredient.Dispose();
			}
		#endregion


		#region HelpMenu

		/// <summary>
		/// Opens a file or an address with the program the desktop associates with it. Mono's shell
		/// execute on Linux never reaches its handler, so there xdg-open is called directly.
		/// </summary>
		/// <param name="target"></param>
		private static void OpenWithShell(string target)
			{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				{
				Process.Start(new ProcessStartInfo("xdg-open", "\"" + target.Replace('\\', '/') + "\"") { UseShellExecute = false });
				return;
				}
			Process.Start(target);
			}

		private void displayHelpToolStripMenuItem_Click(object sender, EventArgs e)
			{
				// The path is relative to the program's folder. The file opens with its associated
				// program.
				OpenWithShell(Application.StartupPath + "\\Juice Calculator.chm");
			}

		private void viewReadMeToolStripMenuItem_Click(object sender, EventArgs e)
			{
				OpenWithShell(Application.StartupPath + "\\ReadMe.txt");
			}

		private void googleDriveToolStripMenuItem_Click(object sender, EventArgs e)
			{
				OpenWithShell("https://drive.google.com/folderview?id=FOLDER_ID_PLACEHOLDER&usp=sharing");
			}

		private void dropBoxToolStripMenuItem_Click(object sender, EventArgs e)
			{
				OpenWithShell("https://www.dropbox.com/sh/SHARE_ID_PLACEHOLDER");
			}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
			{
			About theAboutForm = new About();

			// Show the about form
			theAboutForm.ShowDialog();

			// Release the form
			theAboutForm.Dispose();
			}

		#endregion

		/// <summary>
		/// Monitor any name changes to the fileLabel
		/// The save button should be disabled if "New File" is displayed
		/// The save button should be enabled if the label contains a saved fileName
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void labelFile1_TextChanged(object sender, EventArgs e)
			{
			// data file not saved yet, save button not active
			if (this.labelFile1.Text == NewFileLabel)
				{
				// Save needs a known path, which a new file does not have.
				this.buttonFile1Save.Enabled = false;
				}
			// data file loaded, save button enabled
			else
				{
				this.buttonFile1Save.Enabled = true;
				}
			}

		/// <summary>
		/// Monitor any name changes to the fileLabel
		/// The save button should be disabled if "New File" is displayed
		/// The save button should be enabled if the label contains a saved fileName
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void labelFile2_TextChanged(object sender, EventArgs e)
			{
			// data file not saved yet, save button not active
			if (this.labelFile2.Text == NewFileLabel)
				{
				this.buttonFile2Save.Enabled = false;
				}
			// data file loaded, save button enabled
			else
				{
				this.buttonFile2Save.Enabled = true;
				}
			}

		private void autoUpdateToolStripMenuItem_Click(object sender, EventArgs e)
			{
			ClickOnceInstaller cOInstaller = new ClickOnceInstaller();
			string message;
			ClickOnceInstaller.ClickOnceResults res = cOInstaller.CheckForUpdates(out message);
			if (res == ClickOnceInstaller.ClickOnceResults.NoUpdatesAvailable)
				{
				MessageBox.Show("Application is up to date, no updates available",
					"No updates needed",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
				}
			// Only these two results go on to install. Any other result, apart from
			// NoUpdatesAvailable, is shown as an error with its code and message.
			if (res != ClickOnceInstaller.ClickOnceResults.UpdatesAvailable &&
				res != ClickOnceInstaller.ClickOnceResults.RequiredUpdateAvailable)
				{
				message = "Error encountered\nError code = " + res.ToString() + "\nMessage = " + message;
				MessageBox.Show(message,
					"Error checking for updates",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
				}

			// install the updates
			res = cOInstaller.InstallTheUpdates(out message);
			if (res != ClickOnceInstaller.ClickOnceResults.UpdatesInstalled)
				{
				message = "Error encountered\nError code = " + res.ToString() + "\nMessage = " + message;
				MessageBox.Show(message,
					"Error installing updates",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
				}
			// The running process keeps the old version until it is restarted.
			MessageBox.Show("Updates installed, close and restart the application",
					"Updates installed",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
		}
	}

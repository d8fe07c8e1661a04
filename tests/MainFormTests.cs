/*
 * Drives the main window end to end: each test writes juice data files into the test folder, sets
 * the saved last-open files and the calculator's options file, starts MainForm as Program does,
 * then checks its labels, list boxes, Save buttons, changed flags and the messages it shows. The
 * settings are process-wide, so every Start overwrites what the one before left. Several steps
 * name MainForm's private handlers, fields and controls as strings, so renaming one of them there
 * breaks these tests. Tests that leave unsaved changes set forceClose before they end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CoreRecords;
using CustomReportGenerator;
using FileMaintenance;
using Xunit;

namespace Tests
{
  public class MainFormTests : TestBase
  {
    /// <summary>
    /// The process-wide settings instance, so the values Start writes are the ones the new MainForm
    /// reads, and the assertions read back whatever the form stored there.
    /// </summary>
    private static FileMaintenance.Properties.Settings Settings
    {
      get { return( FileMaintenance.Properties.Settings.Default ); }
    }

    /// <summary>
    /// Each ingredient name gets its own new Ingredient object. These objects are not the ones in a
    /// file's ingredient list, which WriteFile builds separately from the names.
    /// </summary>
    private static Recipe NewRecipe( string name, params string[] ingredients )
    {
      Recipe recipe = new Recipe() { Name = name };
      recipe.AllIngredients = ingredients.Select( ingredient => new RecipeEntry() { RecipeIngredient = new Ingredient() { Name = ingredient } } ).ToList();
      return( recipe );
    }

    /// <summary>
    /// A juice data file with the recipes, their ingredients and the extra ingredients.
    /// </summary>
    private string WriteFile( string name, Recipe[] recipes, params string[] extraIngredients )
    {
      JuiceData data = new JuiceData( true, null );
      data.AllRecipes.AddRange( recipes );
      // The file's ingredient list holds the distinct names from every recipe, then the extra
      // names, in first-seen order, each with DefaultPercentage 0.05. For example, Mint (Menthol,
      // Sweetener) and Berry (Strawberry) with the extra Spare give Menthol, Sweetener,
      // Strawberry, Spare.
      data.AllIngredients.AddRange( recipes.SelectMany( recipe => recipe.AllIngredients ).Select( entry => entry.RecipeIngredient.Name )
        .Concat( extraIngredients ).Distinct().Select( ingredient => new Ingredient() { Name = ingredient, DefaultPercentage = 0.05M } ) );
      string path = Path.Combine( this.Dir, name );
      // A failed write fails the test here, during setup, rather than later when the file is
      // opened.
      Assert.True( data.SaveData( path, null ) );
      return( path );
    }

    /// <summary>
    /// Starts the window as Program does, after the last session left these files open and the
    /// calculator's options named optionsFile.
    /// </summary>
    private MainForm Start( string file1, string file2, string optionsFile = null )
    {
      // Null stands for no last file and is stored as an empty string, so the form has nothing to
      // reopen for that side.
      Settings.LastOpenedFile1 = file1 ?? "";
      Settings.LastOpenedFile2 = file2 ?? "";
      CustomReports.GetPathName();
      // Overwrites the calculator's options file with only LastOpenedFile set, so each start sees
      // a known fallback file, or none when it is empty.
      using ( StreamWriter writer = File.CreateText( CustomReports.GetAppDataPath() + DefaultOptions.OptionsFileName ) )
        new XmlSerializer( typeof(DefaultOptions) ).Serialize( writer, new DefaultOptions() { LastOpenedFile = optionsFile ?? "" } );
      MainForm form = new MainForm();
      // A fixed spot at the screen's corner keeps the window in a known place on screen for the
      // real-mouse drags.
      form.StartPosition = FormStartPosition.Manual;
      form.Location = new Point( 0, 0 );
      form.Show();
      Ui.Pump( () => false, 300 );
      return( form );
    }

    private static string[] Items( MainForm form, string listBox )
    {
      return( Ui.Get<ListBox>( form, listBox ).Items.Cast<object>().Select( item => item.ToString() ).ToArray() );
    }

    private static string Text( MainForm form, string control )
    {
      return( Ui.Get<Control>( form, control ).Text );
    }

    private static bool Enabled( MainForm form, string control )
    {
      return( Ui.Get<Control>( form, control ).Enabled );
    }

    private static List<string> DropFiles( MainForm form, string listBox, params string[] files )
    {
      // Builds a file-drop data object holding the given paths, with Copy allowed, and passes it
      // to the drop handler of the named list box, so no mouse is used.
      DragEventArgs e = new DragEventArgs( new DataObject( DataFormats.FileDrop, files ), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy );
      return( Ui.Answer( () => Ui.Call( form, "listBox_DragDropEvent", Ui.Get<ListBox>( form, listBox ), e ), Ui.Click( "OK" ) ) );
    }

    private string MixFile( string recipe, params string[] ingredients )
    {
      string path = Path.Combine( this.Dir, recipe + ".MIX" );
      // The first line is the recipe name and each further line is an ingredient name; MixFile("")
      // writes a single empty line, which the import test expects to fail as ".MIX".
      File.WriteAllLines( path, new[] { recipe }.Concat( ingredients ) );
      return( path );
    }

    /// <summary>
    /// Drags an item with the real mouse: the left button, or the right button and then the drop
    /// menu's item menuItem (0 Copy, 1 Move).
    /// </summary>
    private static void Drag( MainForm form, string fromList, string item, string toList, int menuItem = -1 )
    {
      ListBox from = Ui.Get<ListBox>( form, fromList );
      ListBox to = Ui.Get<ListBox>( form, toList );
      // The press lands 5 pixels inside the item's rectangle, found by the item's position among
      // the list's texts, so the item text must be unique in that list.
      Rectangle itemBounds = from.GetItemRectangle( Array.IndexOf( Items( form, fromList ), item ) );
      // X11 numbers the left mouse button 1 and the right button 3.
      string button = menuItem < 0 ? "1" : "3";
      // The pointer moves a little within the source list, then in two steps inside the target
      // list, with 200 ms pauses, before the button is released over the target.
      List<string> steps = new List<string>() { Ui.At( from, itemBounds.X + 5, itemBounds.Y + 5 ), "mousedown " + button, "sleep 200", Ui.At( from, itemBounds.X + 30, itemBounds.Y + 8 ), "sleep 200", Ui.At( to, 10, 10 ), "sleep 200",
        Ui.At( to, 15, 12 ), "sleep 200", "mouseup " + button };
      if ( menuItem >= 0 )
        steps.AddRange( new[] { "sleep 500", Ui.At( to, 40, 30 + 20 * menuItem ), "click 1" } );
      Ui.Xdo( steps.ToArray() );
    }

    /// <summary>
    /// The order tried for each side is the file last open there, then the options file, then a new
    /// empty file.
    /// </summary>
    [Fact]
    public void Start_ReopensTheLastFiles_ElseTheOptionsFile_ElseNewFiles()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ) } );
      string b = this.WriteFile( "b.xml", new[] { NewRecipe( "Berry", "Strawberry" ) } );
      string c = this.WriteFile( "c.xml", new[] { NewRecipe( "Cola" ) } );
      string missing = Path.Combine( this.Dir, "missing.xml" );

      // Both saved files exist, so each side reopens its own, and the lists show recipes and
      // ingredients in file order.
      MainForm form = this.Start( a, b );
      Assert.Equal( new[] { "a.xml", "b.xml" }, new[] { Text( form, "labelFile1" ), Text( form, "labelFile2" ) } );
      Assert.Equal( new[] { "Mint", "Menthol", "Berry", "Strawberry" }, Items( form, "listBoxFile1Recipes" ).Concat( Items( form, "listBoxFile1Ingredients" ) )
        .Concat( Items( form, "listBoxFile2Recipes" ) ).Concat( Items( form, "listBoxFile2Ingredients" ) ) );
      Assert.True( Enabled( form, "buttonFile1Save" ) && Enabled( form, "buttonFile2Save" ) );
      form.Dispose();

      // File 2 falls back only when File 1 did not.
      form = this.Start( missing, missing, c );
      // File 1 falls back to c.xml and stores it as its new last file; File 2 stays a new file,
      // and its Save button is off because it has no path.
      Assert.Equal( new[] { "c.xml", "New File" }, new[] { Text( form, "labelFile1" ), Text( form, "labelFile2" ) } );
      Assert.Equal( c, Settings.LastOpenedFile1 );
      Assert.False( Enabled( form, "buttonFile2Save" ) );
      form.Dispose();
      // File 1 opens from the settings, so the options file is left for File 2.
      form = this.Start( a, missing, c );
      Assert.Equal( new[] { "a.xml", "c.xml" }, new[] { Text( form, "labelFile1" ), Text( form, "labelFile2" ) } );
      form.Dispose();

      // No file can be loaded, so both sides start new, with Save off and empty lists.
      form = this.Start( missing, null, missing );
      Assert.Equal( new[] { "New File", "New File" }, new[] { Text( form, "labelFile1" ), Text( form, "labelFile2" ) } );
      Assert.False( Enabled( form, "buttonFile1Save" ) );
      Assert.Empty( Items( form, "listBoxFile1Recipes" ) );
    }

    [Fact]
    public void OpenFile_ShowsThatFilesLists_AndABadFileShowsItsErrorAndKeepsTheData()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ) } );
      string c = this.WriteFile( "c.xml", new[] { NewRecipe( "Cola", "Sweetener" ) } );
      string broken = Path.Combine( this.Dir, "broken.xml" );
      File.WriteAllText( broken, "<JuiceData>" );
      MainForm form = this.Start( a, a );

      // Opening c.xml replaces File 1's lists and records c.xml as the file last open there.
      Ui.Answer( () => Ui.Call( form, "buttonFile1Open_Click" ), Ui.ChooseFile( c ) );
      Assert.Equal( "c.xml", Text( form, "labelFile1" ) );
      Assert.Equal( new[] { "Cola", "Sweetener" }, Items( form, "listBoxFile1Recipes" ).Concat( Items( form, "listBoxFile1Ingredients" ) ) );
      Assert.Equal( c, Settings.LastOpenedFile1 );

      // The error text is "Error: " followed by JuiceData's load error.
      var seen = Ui.Answer( () => Ui.Call( form, "buttonFile2Open_Click" ), Ui.ChooseFile( broken ), Ui.Click( "OK" ) );
      Assert.StartsWith( "Error: Error loading juice data file " + broken, seen[1] );
      // After the failed open, File 2 still shows a.xml and its recipes.
      Assert.Equal( "a.xml", Text( form, "labelFile2" ) );
      Assert.Equal( new[] { "Mint" }, Items( form, "listBoxFile2Recipes" ) );
    }

    [Fact]
    public void NewSaveAndSaveAs_WriteTheFile_AndAFailedSaveKeepsTheChangedFlag()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ) } );
      string saved = Path.Combine( this.Dir, "new.xml" );
      MainForm form = this.Start( a, null );

      // A new file has no path, so Save stays off until Save As gives it one.
      Ui.Call( form, "buttonNewFile1_Click" );
      Assert.Equal( "New File", Text( form, "labelFile1" ) );
      Assert.False( Enabled( form, "buttonFile1Save" ) );
      Assert.Empty( Items( form, "listBoxFile1Recipes" ) );
      DropFiles( form, "listBoxFile1Recipes", this.MixFile( "Tea", "Black tea" ) );
      // Importing into the new file marks it as changed.
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) );

      // Save As writes to the chosen path, names the file after it, turns Save on and clears the
      // changed flag.
      Ui.Answer( () => Ui.Call( form, "buttonFile1SaveAs_Click" ), Ui.ChooseFile( saved ) );
      Assert.Equal( "new.xml", Text( form, "labelFile1" ) );
      Assert.True( Enabled( form, "buttonFile1Save" ) );
      Assert.False( Ui.Get<bool>( form, "File1Updated" ) );
      DropFiles( form, "listBoxFile1Recipes", this.MixFile( "Cola", "Sweetener" ) );
      Ui.Call( form, "buttonFile1Save_Click" );
      // Save writes the recipes in the order they were added, Tea then Cola.
      Assert.Equal( new[] { "Tea", "Cola" }, JuiceData.LoadData( saved, null, false, null ).AllRecipes.Select( recipe => recipe.Name ) );
      Assert.False( Ui.Get<bool>( form, "File1Updated" ) );

      DropFiles( form, "listBoxFile1Recipes", this.MixFile( "Lemon" ) );
      // Save writes to the path held in the settings, so pointing it into a folder that does not
      // exist makes the save fail.
      Settings.LastOpenedFile1 = Path.Combine( this.Dir, "no folder", "new.xml" );
      var seen = Ui.Answer( () => Ui.Call( form, "buttonFile1Save_Click" ), Ui.Click( "OK" ) );
      Assert.StartsWith( "Error: Error saving juice data file", seen.Single() );
      // A failed save leaves the changed flag set, so the changes are still counted as unsaved.
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) );
      Ui.Set( form, "forceClose", true );
    }

    [Fact]
    public void UnsavedChanges_AreAskedAboutFirst_AndNoKeepsEverything()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ) } );
      MainForm form = this.Start( a, a );
      DropFiles( form, "listBoxFile1Recipes", this.MixFile( "Tea" ) );
      // The question exactly as the form shows it, spelling included.
      string question = "File updated: File 1 has changes that have not been saved. Do you want to continue and loose the changes?";

      // Answering No to Open or New leaves File 1's recipes and its changed flag as they were.
      Assert.Equal( new[] { question }, Ui.Answer( () => Ui.Call( form, "buttonFile1Open_Click" ), Ui.Click( "No" ) ) );
      Assert.Equal( new[] { question }, Ui.Answer( () => Ui.Call( form, "buttonNewFile1_Click" ), Ui.Click( "No" ) ) );
      Assert.Equal( new[] { "Mint", "Tea" }, Items( form, "listBoxFile1Recipes" ) );
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) );

      DropFiles( form, "listBoxFile2Recipes", this.MixFile( "Cola" ) );
      // With both files changed, closing asks one question that names both files; No cancels the
      // close, so the window stays open.
      var seen = Ui.Answer( () => form.Close(), Ui.Click( "No" ) );
      Assert.Equal( "File updated: File 1 and File 2 has changes that have not been saved. Do you want to continue and loose the changes?", seen.Single() );
      Assert.False( form.IsDisposed );
      Assert.True( form.Visible );

      // Yes discards File 2's changes and starts a new file there, clearing its flag.
      Ui.Answer( () => Ui.Call( form, "buttonNewFile2_Click" ), Ui.Click( "Yes" ) );
      Assert.Equal( "New File", Text( form, "labelFile2" ) );
      Assert.False( Ui.Get<bool>( form, "File2Updated" ) );
      Ui.Set( form, "forceClose", true );
    }

    [Fact]
    public void DragAndDrop_MovesOrCopiesBetweenTheFiles_AndSharesNoObjects()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol", "Sweetener" ), NewRecipe( "Berry", "Strawberry" ) }, "Spare" );
      string b = this.WriteFile( "b.xml", new[] { NewRecipe( "Cola", "Sweetener" ) } );
      MainForm form = this.Start( a, b );
      // Kept so that the moved recipe can be checked to be a different object.
      Recipe mint = Ui.Get<JuiceData>( form, "File1JuiceData" ).AllRecipes[0];

      // A left drag moves the recipe, which brings along the ingredient that file 2 lacks.
      Drag( form, "listBoxFile1Recipes", "Mint", "listBoxFile2Recipes" );
      // The move takes Mint out of File 1; File 2 appends Mint and adds Menthol, but no second
      // Sweetener, since File 2 already had one.
      Assert.Equal( new[] { "Berry" }, Items( form, "listBoxFile1Recipes" ) );
      Assert.Equal( new[] { "Cola", "Mint" }, Items( form, "listBoxFile2Recipes" ) );
      Assert.Equal( new[] { "Sweetener", "Menthol" }, Items( form, "listBoxFile2Ingredients" ) );
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) && Ui.Get<bool>( form, "File2Updated" ) );
      JuiceData file2 = Ui.Get<JuiceData>( form, "File2JuiceData" );
      Recipe moved = file2.AllRecipes[1];
      Assert.NotSame( mint, moved );
      // File 2's ingredients are Sweetener, Menthol, and the moved recipe's entries, Menthol,
      // Sweetener, reversed match them by identity, so the entries point at File 2's own objects,
      // including its old Sweetener.
      Assert.Equal( file2.AllIngredients, moved.AllIngredients.Select( entry => entry.RecipeIngredient ).Reverse() );

      // With Ctrl held a left drag copies. Mono's drags never report the keys, so this drop is
      // made here as MouseDown would start it.
      ListBox source = Ui.Get<ListBox>( form, "listBoxFile1Recipes" );
      // MoveOperation is set as for a plain drag; the key state 8 is the Ctrl flag of a drag's key
      // state.
      DragDropEventRecord record = new DragDropEventRecord( source ) { MoveOperation = true, SourceRecipes = new List<Recipe>() { (Recipe)source.Items[0] } };
      DragEventArgs ctrlDrop = new DragEventArgs( new DataObject( record ), 8, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None );
      Ui.Call( form, "listBox_DragEnterEvent", Ui.Get<ListBox>( form, "listBoxFile2Recipes" ), ctrlDrop );
      // Entering the target with Ctrl held turns the drop into Copy, even though the record asks
      // for a move.
      Assert.Equal( DragDropEffects.Copy, ctrlDrop.Effect );
      Ui.Call( form, "listBox_DragDropEvent", Ui.Get<ListBox>( form, "listBoxFile2Recipes" ), ctrlDrop );
      // The copy leaves Berry in File 1 and appends a copy to File 2.
      Assert.Equal( new[] { "Berry" }, Items( form, "listBoxFile1Recipes" ) );
      Assert.Equal( new[] { "Cola", "Mint", "Berry" }, Items( form, "listBoxFile2Recipes" ) );

      // An ingredient that a recipe of its file uses can only be copied.
      Drag( form, "listBoxFile1Ingredients", "Strawberry", "listBoxFile2Ingredients" );
      // Berry uses Strawberry, so the drag copies it. File 2 now holds two: one brought in by
      // copying Berry above, and one from this drag.
      Assert.Contains( "Strawberry", Items( form, "listBoxFile1Ingredients" ) );
      Assert.Equal( 2, Items( form, "listBoxFile2Ingredients" ).Count( name => name == "Strawberry" ) );

      // A right drag asks Copy or Move.
      Drag( form, "listBoxFile1Ingredients", "Spare", "listBoxFile2Ingredients", menuItem: 1 );
      // Spare is used by no recipe, so choosing Move in the menu takes it out of File 1.
      Assert.DoesNotContain( "Spare", Items( form, "listBoxFile1Ingredients" ) );
      Assert.Contains( "Spare", Items( form, "listBoxFile2Ingredients" ) );
      // After all these moves and copies, no ingredient object sits in both files' lists.
      Assert.Empty( Ui.Get<JuiceData>( form, "File1JuiceData" ).AllIngredients.Intersect( file2.AllIngredients ) );
      Ui.Set( form, "forceClose", true );
    }

    [Fact]
    public void DroppedRecAndMixFiles_AreImportedIntoThatFile_AndTheResultIsShown()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ) } );
      string rec = Path.Combine( this.Dir, "Tea.rec" );
      // A recipe file holds one Recipe serialized as XML.
      using ( StreamWriter writer = File.CreateText( rec ) )
        new XmlSerializer( typeof(Recipe) ).Serialize( writer, NewRecipe( "Tea", "Black tea", "Menthol" ) );
      // The upper-case extension still counts as a recipe file, so it shows in the results as a
      // failed import.
      string broken = Path.Combine( this.Dir, "broken.REC" );
      File.WriteAllText( broken, "not a recipe" );
      string empty = this.MixFile( "" );
      MainForm form = this.Start( a, null );

      // Five files give four result lines: a.xml, a juice data file rather than a recipe file,
      // adds none. The Cola mix has an empty line between its ingredients.
      var seen = DropFiles( form, "listBoxFile1Recipes", rec, broken, empty, a, this.MixFile( "Cola", "Sweetener", "", "Cola extract" ) );
      // The empty mix file names no recipe, so it fails and is listed by its bare extension.
      Assert.Equal( new[] { "Import results: Successfully imported recipe Tea\nUnable to import recipe file broken.REC\n" +
        "Unable to import recipe file .MIX\nSuccessfully imported recipe Cola\n" }, seen );
      Assert.Equal( new[] { "Mint", "Tea", "Cola" }, Items( form, "listBoxFile1Recipes" ) );
      // Tea's Menthol matches File 1's existing ingredient, so only Black tea is added; Cola's
      // empty line adds nothing.
      Assert.Equal( new[] { "Menthol", "Black tea", "Sweetener", "Cola extract" }, Items( form, "listBoxFile1Ingredients" ) );
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) );
      Ui.Set( form, "forceClose", true );
    }

    [Fact]
    public void EditRecipeAndIngredient_SaveChangesTheRecord_CancelAndATakenNameLeaveIt()
    {
      string a = this.WriteFile( "a.xml", new[] { NewRecipe( "Mint", "Menthol" ), NewRecipe( "Berry" ) } );
      MainForm form = this.Start( a, null );
      ListBox recipes = Ui.Get<ListBox>( form, "listBoxFile1Recipes" );
      JuiceData file1 = Ui.Get<JuiceData>( form, "File1JuiceData" );
      recipes.ClearSelected();
      // The Edit button is on only while a recipe is selected.
      Assert.False( Enabled( form, "buttonEditRecipe1" ) );
      recipes.SelectedIndex = 0;
      Assert.True( Enabled( form, "buttonEditRecipe1" ) );

      // Renaming to Berry, which another recipe has, is refused with a message; the category
      // change is then cancelled.
      Ui.Answer( () => Ui.Call( form, "buttonEditRecipe1_Click" ), dialog =>
      {
        Ui.Get<TextBox>( dialog, "textBoxName" ).Text = "Berry";
        Ui.Click( "Save" )( dialog );
        Ui.Get<TextBox>( dialog, "textBoxCategory" ).Text = "Changed";
        Ui.Click( "Cancel" )( dialog );
      }, Ui.Click( "OK" ) );
      // The name and the category are unchanged and the file is not marked as changed.
      Assert.Equal( new[] { "Mint", "" }, new[] { file1.AllRecipes[0].Name, file1.AllRecipes[0].RecipeCategory } );
      Assert.False( Ui.Get<bool>( form, "File1Updated" ) );

      Ui.Answer( () => Ui.Call( form, "buttonEditRecipe1_Click" ), dialog =>
      {
        Ui.Get<TextBox>( dialog, "textBoxName" ).Text = "Mint Deluxe";
        Ui.Get<NumericUpDown>( dialog, "numericRating" ).Value = 5;
        Ui.Click( "Save" )( dialog );
      } );
      // Saving updates both the list text and the record, and marks the file as changed.
      Assert.Equal( "Mint Deluxe", Items( form, "listBoxFile1Recipes" )[0] );
      Assert.Equal( 5, file1.AllRecipes[0].RecipeRating );
      Assert.True( Ui.Get<bool>( form, "File1Updated" ) );

      Ui.Get<ListBox>( form, "listBoxFile1Ingredients" ).SelectedIndex = 0;
      Ui.Answer( () => Ui.Call( form, "buttonEditIngredient1_Click" ), dialog =>
      {
        Ui.Get<TextBox>( dialog, "textBoxName" ).Text = "Menthol crystals";
        // The dialog takes a percentage, so 12.5 is stored as 0.125.
        Ui.Get<NumericUpDown>( dialog, "numericPercentage" ).Value = 12.5M;
        Ui.Click( "Save" )( dialog );
      } );
      Assert.Equal( 0.125M, file1.AllIngredients[0].DefaultPercentage );
      // The recipe's entry shows the new name, so it refers to the same ingredient object as the
      // file's list.
      Assert.Equal( "Menthol crystals", file1.AllRecipes[0].AllIngredients[0].RecipeIngredient.Name );
      Ui.Set( form, "forceClose", true );
    }

    [Fact]
    public void TheRecipeIngredientSplitters_MoveTogether()
    {
      MainForm form = this.Start( null, null );
      SplitContainer file1 = Ui.Get<SplitContainer>( form, "splitContainerFile1RecipeIngredient" );
      SplitContainer file2 = Ui.Get<SplitContainer>( form, "splitContainerFile2RecipeIngredient" );
      // Setting either splitter moves the other one to the same distance.
      file1.SplitterDistance = 200;
      Assert.Equal( 200, file2.SplitterDistance );
      file2.SplitterDistance = 300;
      Assert.Equal( 300, file1.SplitterDistance );
    }

    [Fact]
    public void HelpMenu_OpensItsFilesAndAddresses_AndAboutShowsTheVersion()
    {
      string bin = Path.Combine( this.Dir, "bin" );
      string opened = Path.Combine( this.Dir, "opened" );
      Directory.CreateDirectory( bin );
      // A script named xdg-open that appends its first argument to the file "opened"; putting its
      // folder first on PATH makes it run in place of the system's.
      File.WriteAllText( Path.Combine( bin, "xdg-open" ), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n" );
      Process.Start( "chmod", "+x " + Path.Combine( bin, "xdg-open" ) ).WaitForExit();
      string path = Environment.GetEnvironmentVariable( "PATH" );
      Environment.SetEnvironmentVariable( "PATH", bin + ":" + path );
      MainForm form = this.Start( null, null );
      try
      {
        foreach ( string item in new[] { "displayHelpToolStripMenuItem", "viewReadMeToolStripMenuItem", "googleDriveToolStripMenuItem", "dropBoxToolStripMenuItem" } )
          Ui.Get<ToolStripMenuItem>( form, item ).PerformClick();
        // The four help items open two files in the program's folder and two web addresses, so
        // four lines are expected.
        Assert.True( Ui.Pump( () => File.Exists( opened ) && File.ReadAllLines( opened ).Length == 4 ) );
      }
      finally
      {
        // Restores PATH even when the wait fails, so later tests use the system's opener.
        Environment.SetEnvironmentVariable( "PATH", path );
      }
      // The four openers run side by side, so their order is not kept.
      Assert.Equal( new[] { Application.StartupPath + "/Juice Calculator.chm", Application.StartupPath + "/ReadMe.txt",
        "https://drive.google.com/folderview?id=FOLDER_ID_PLACEHOLDER&usp=sharing", "https://www.dropbox.com/sh/SHARE_ID_PLACEHOLDER" },
        File.ReadAllLines( opened ).OrderBy( line => line, StringComparer.Ordinal ) );
      // Both help files are present in the program's folder.
      Assert.True( File.Exists( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "ReadMe.txt" ) ) );
      Assert.True( File.Exists( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Juice Calculator.chm" ) ) );

      string version = null;
      var seen = Ui.Answer( () => Ui.Get<ToolStripMenuItem>( form, "aboutToolStripMenuItem" ).PerformClick(), dialog =>
      {
        // The About dialog has a single label holding the program name and its version.
        version = Ui.Controls( dialog ).OfType<Label>().Single().Text;
        Ui.Click( "OK" )( dialog );
      } );
      Assert.Equal( new[] { "About" }, seen );
      Assert.Equal( "Juice File Maintenance\nVersion " + Application.ProductVersion, version );
    }

    [Fact]
    public void AutoUpdate_InstallsFromThePublishFolder_ThenIsUpToDate_OrShowsTheError()
    {
      string variable = System.Deployment.Application.ApplicationDeployment.PublishFolderVariable;
      string publish = Path.Combine( this.Dir, "publish" );
      // A name that is new on every run, so the program's folder lacks it and the publish folder
      // holds an update.
      string marker = "UpdateMarker-" + Guid.NewGuid().ToString( "N" ) + ".txt";
      Directory.CreateDirectory( publish );
      File.WriteAllText( Path.Combine( publish, marker ), "new version" );
      Environment.SetEnvironmentVariable( variable, null );
      MainForm form = this.Start( null, null );
      // With the variable unset the program counts as not installed, and the update item is
      // hidden.
      Assert.False( Ui.Get<ToolStripMenuItem>( form, "autoUpdateToolStripMenuItem" ).Available );
      form.Dispose();

      Environment.SetEnvironmentVariable( variable, publish );
      try
      {
        form = this.Start( null, null );
        ToolStripMenuItem autoUpdate = Ui.Get<ToolStripMenuItem>( form, "autoUpdateToolStripMenuItem" );
        Assert.True( autoUpdate.Available );
        // The first click finds the marker and copies it into the program's folder.
        Assert.Equal( new[] { "Updates installed: Updates installed, close and restart the application" },
          Ui.Answer( () => autoUpdate.PerformClick(), Ui.Click( "OK" ) ) );
        Assert.Equal( "new version", File.ReadAllText( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, marker ) ) );
        // The second click finds every published file already present and equal.
        Assert.Equal( new[] { "No updates needed: Application is up to date, no updates available" },
          Ui.Answer( () => autoUpdate.PerformClick(), Ui.Click( "OK" ) ) );
        // A publish folder that cannot be reached yields an error that names the exception type
        // and its message.
        Environment.SetEnvironmentVariable( variable, Path.Combine( this.Dir, "gone" ) );
        Assert.StartsWith( "Error checking for updates: Error encountered\nError code = DeploymentDownloadException\nMessage = The publish folder",
          Ui.Answer( () => autoUpdate.PerformClick(), Ui.Click( "OK" ) ).Single() );
      }
      finally
      {
        Environment.SetEnvironmentVariable( variable, null );
        // Removes the installed marker so later runs start without it.
        File.Delete( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, marker ) );
      }
    }

    [Fact]
    public void AtStart_ARunningCalculatorIsWarnedAbout()
    {
      string calculator = Path.Combine( this.Dir, "EJuiceCalculator" );
      // A copy of sleep under the calculator's name gives a process of that name that runs for 60
      // seconds.
      File.Copy( "/bin/sleep", calculator );
      Process.Start( "chmod", "+x " + calculator ).WaitForExit();
      Process running = Process.Start( new ProcessStartInfo( calculator, "60" ) { UseShellExecute = false } );
      try
      {
        // Starting the window while the process runs shows the warning once.
        var seen = Ui.Answer( () => this.Start( null, null ), Ui.Click( "OK" ) );
        Assert.Equal( new[] { "Calculator running: EJuiceCalculator is running and should be closed if working with the same juice file. Updates may be lost" }, seen );
      }
      finally
      {
        running.Kill();
        running.WaitForExit();
      }
      // Once the process has ended, starting shows no message.
      Assert.Empty( Ui.Answer( () => this.Start( null, null ) ) );
    }
  }
}

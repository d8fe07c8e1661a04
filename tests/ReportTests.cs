/*
 * xUnit tests for the custom report classes. They cover loading, seeding, editing and saving the
 * report file, and exporting, importing and copying reports through file dialogs. They check how
 * column templates are split into braced keywords and how keyword values are formatted. They also
 * drive the new-report dialog, its hotkeys and its saved window location, and run the example
 * program under mono with xdotool as the user. TestBase points the per-user folders into a
 * temporary home and sets the en-US culture, and tests run one at a time, so the shared report
 * file from GetPathName carries over between tests.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CoreRecords;
using CustomReportGenerator;
using Xunit;

namespace Tests
{
  public class ReportTests : TestBase
  {
    /// <summary>
    /// Keeps the order of AllReports, so the tests' sorted expectations also check that the
    /// collection stays in name order.
    /// </summary>
    private static string[] Names( CustomReports reports )
    {
      return reports.AllReports.Select( report => report.ReportName ).ToArray();
    }

    [Fact]
    public void LoadSeedsAMissingFileFromTheSamples_AndEditsKeepTheNameOrder()
    {
      string path = CustomReports.GetPathName();
      // Deleting the file forces LoadReports to create it from the two samples.
      File.Delete( path );
      CustomReports reports = CustomReports.LoadReports();
      Assert.True( File.Exists( path ) );
      Assert.Equal( new[] { "Ingredient inventory", "Recipe summary" }, Names( reports ) );
      string message;
      // Every sample column must parse with the validator for its report type, since both
      // validators return null on a refused string.
      foreach ( CustomReport sample in reports.AllReports )
        foreach ( CustomReportColumn column in sample.ReportColumns )
          Assert.NotNull( sample.ReportType == CustomReport.ReportTypeValue.Recipe ?
            FieldDefinition.IsRecipeStringValid( column.ColumnData, out message ) : FieldDefinition.IsIngredientStringValid( column.ColumnData, out message ) );

      reports.CreateCustomReport( "Zebra", CustomReport.ReportTypeValue.Recipe );
      reports.AddCustomReport( new CustomReport( "Apple", CustomReport.ReportTypeValue.Ingredient ) );
      // FindReport ignores case here: "zEBRA" finds "Zebra", and renaming it to "Banana" moves it
      // between "Apple" and "Recipe summary".
      reports.RenameReport( reports.FindReport( "zEBRA" ), "Banana" );
      reports.DeleteReport( reports.FindReport( "INGREDIENT INVENTORY" ) );
      Assert.Equal( new[] { "Apple", "Banana", "Recipe summary" }, Names( reports ) );
      // After the rename, the old name no longer resolves.
      Assert.Null( reports.FindReport( "Zebra" ) );

      Assert.True( reports.SaveReports() );
      Assert.True( CustomReports.IsReportFileValid( path ) );
      // The saved file must reload with the same names in the same order.
      Assert.Equal( Names( reports ), Names( CustomReports.LoadReports() ) );
    }

    [Fact]
    public void AnUnreadableReportFile_GivesAnEmptyCollection_AndIsNotValid()
    {
      string path = CustomReports.GetPathName();
      // This XML is cut off before its closing tags, so loading it must fail.
      File.WriteAllText( path, "<CustomReports><AllReports>" );
      Assert.Empty( CustomReports.LoadReports().AllReports );
      Assert.False( CustomReports.IsReportFileValid( path ) );
      Assert.False( CustomReports.IsReportFileValid( Path.Combine( this.Dir, "missing.xml" ) ) );
      // The failed load let go of the file, so it can be written again.
      File.WriteAllText( path, "" );
      // Removes the broken content so later tests that call LoadReports don't find it.
      File.Delete( path );
    }

    [Fact]
    public void ExportImportAndCopy_GoThroughTheFileDialog_AndATakenNameGetsANumber()
    {
      CustomReports reports = new CustomReports();
      CustomReport soup = reports.CreateCustomReport( "Soup", CustomReport.ReportTypeValue.Recipe );
      soup.CreateNewColumn( "Title" ).ColumnData = "{Name}";
      string file = Path.Combine( this.Dir, "Soup.xml" );
      bool exported = false;
      // cancelled starts as soup, so the later null check proves that the cancelled import
      // returned null rather than leaving the variable alone.
      CustomReport first = null, second = null, cancelled = soup;

      // Export opens exactly one dialog, a file dialog whose title is its only recorded text, and
      // ChooseFile types the path and presses Save.
      Assert.Equal( new[] { "Report file name" }, Ui.Answer( () => exported = soup.ExportReport(), Ui.ChooseFile( file ) ) );
      Assert.True( exported );
      // The first import finds "Soup" taken and becomes "Soup(1)". The second finds both taken and
      // becomes "Soup(2)".
      Ui.Answer( () => first = CustomReport.ImportReport( reports ), Ui.ChooseFile( file ) );
      Ui.Answer( () => second = CustomReport.ImportReport( reports ), Ui.ChooseFile( file ) );
      Ui.Answer( () => cancelled = CustomReport.ImportReport( reports ), Ui.Click( "Cancel" ) );
      Assert.Equal( "Soup(1)", first.ReportName );
      Assert.Equal( "Soup(2)", second.ReportName );
      Assert.Equal( "{Name}", second.ReportColumns.Single().ColumnData );
      Assert.Null( cancelled );

      CustomReport copy = soup.CopyReport( reports, "Broth" );
      Assert.Equal( "{Name}", copy.ReportColumns.Single().ColumnData );
      // The copy must own new column objects, so editing one report's columns can't change the
      // other's.
      Assert.NotSame( soup.ReportColumns[0], copy.ReportColumns[0] );
      Assert.Equal( new[] { "Broth", "Soup", "Soup(1)", "Soup(2)" }, Names( reports ) );
    }

    [Fact]
    public void ColumnsAreCreatedAndDeleted()
    {
      CustomReport report = new CustomReport( "R", CustomReport.ReportTypeValue.Recipe );
      CustomReportColumn first = report.CreateNewColumn( "A" );
      CustomReportColumn second = report.CreateNewColumn( "B" );
      // Deleting the first column leaves the second object in place with its name unchanged.
      report.DeleteColumn( first );
      Assert.Same( second, report.ReportColumns.Single() );
      Assert.Equal( "B", second.ColumnName );
    }

    [Theory]
    [InlineData( "a}b", "Closing brace found with no preceding opening brace at position 1" )]
    [InlineData( "ab{", "No closing brace found for the opening brace at position 2" )]
    [InlineData( "{ab", "No closing brace found for the opening brace at position 0" )]
    [InlineData( "{a{b}}", "No closing brace found for the opening brace at position 0" )]
    public void BraceErrors_AreRefusedWithTheirMessage( string text, string expected )
    {
      string message;
      // The general parser and the recipe parser refuse the same way and set the same message.
      Assert.Null( FieldDefinition.IsStringValid( text, out message ) );
      Assert.Equal( expected, message );
      Assert.Null( FieldDefinition.IsRecipeStringValid( text, out message ) );
      Assert.Equal( expected, message );
    }

    [Fact]
    public void FieldsAreFound_AndKeywordsMatchTheirOwnList_IgnoringCase()
    {
      string message;
      var fields = FieldDefinition.IsStringValid( "Total {Name} and { Cost }", out message );
      // StartIndex and EndIndex are the indexes of the two braces themselves. In "Total {Name} and
      // { Cost }", "{" is at 6 and "}" at 11, then "{" at 17 and "}" at 24.
      Assert.Equal( new[] { 6, 11, 17, 24 }, new[] { fields[0].StartIndex, fields[0].EndIndex, fields[1].StartIndex, fields[1].EndIndex } );
      // FieldValue keeps the braces, while KeyValue drops them and trims spaces, so " Cost "
      // becomes "Cost".
      Assert.Equal( new[] { "{Name}", "Name", "Cost" }, new[] { fields[0].FieldValue, fields[0].KeyValue, fields[1].KeyValue } );
      // A string with no braces gives an empty list, not null.
      Assert.Empty( FieldDefinition.IsStringValid( "plain", out message ) );

      // Recipe keywords match ignoring case, and "Name" maps to a different keyword value for
      // recipes than for ingredients.
      Assert.Equal( KeyWordValuesOf( FieldDefinition.IsRecipeStringValid( "{name} {RATING}", out message ) ),
        new[] { KeywordInfo.KeyWordValues.RecipeName, KeywordInfo.KeyWordValues.RecipeRating } );
      // RecipeCount belongs only to the ingredient list, and Rating only to the recipe list.
      Assert.Null( FieldDefinition.IsRecipeStringValid( "{Name} {RecipeCount}", out message ) );
      Assert.Equal( "Invalid recipe keyword provided: {RecipeCount}.", message );
      Assert.Equal( KeyWordValuesOf( FieldDefinition.IsIngredientStringValid( "{Name}{RecipeCount}", out message ) ),
        new[] { KeywordInfo.KeyWordValues.IngredientName, KeywordInfo.KeyWordValues.RecipeCount } );
      Assert.Null( FieldDefinition.IsIngredientStringValid( "{Rating}", out message ) );
      Assert.Equal( "Invalid ingredient keyword provided: {Rating}.", message );
    }

    private static KeywordInfo.KeyWordValues[] KeyWordValuesOf( System.Collections.Generic.List<FieldDefinition> fields )
    {
      return fields.Select( field => field.KeyInfo.KeyWordValue ).ToArray();
    }

    [Fact]
    public void RecipeValues_AreFormattedByTheirKeywordsType()
    {
      Recipe recipe = new Recipe() { Name = "Mint", Notes = null, CalculatedNicLevel = 1234.567M, CalculatedPGLevel = 0.456M,
        CalculatedFlavorLevel = 0.1234M, CalculatedCost = 4.5M, RecipeRating = 1234, LastMadeDate = new DateTime( 2026, 11, 2, 15, 30, 0 ) };
      Func<string, string> value = key => KeywordInfo.RecipeKeywords.Single( keyInfo => keyInfo.ShortName == key ).GetDataValue( recipe );

      // These results rely on the en-US culture set by TestBase. NicLevel 1234.567 shows as
      // "1,234.57", and PG 0.456 as a percentage rounded to "46". Flavor 0.1234 shows as "12.34"
      // and Cost 4.5 as "$4.50". The null Notes becomes "", and the date drops its time.
      Assert.Equal( new[] { "Mint", "", "1,234.57", "46", "12.34", "$4.50", "1,234", "11/2/2026" },
        new[] { "Name", "Notes", "NicLevel", "PGPercentage", "FlavorPercentage", "Cost", "Rating", "LastMade" }.Select( value ) );
    }

    [Fact]
    public void IngredientValues_ComeThroughIngredientPlus()
    {
      Ingredient ingredient = new Ingredient() { Name = "Vanilla", DefaultPercentage = 0.125M, DefaultGramsPerML = 1.0456M, Deactivated = true };
      // The 3 passed to IngredientPlus comes back as the RecipeCount value.
      IngredientPlus plus = new IngredientPlus( ingredient, 3 );
      Func<string, string> value = key => KeywordInfo.IngredientKeyWords.Single( keyInfo => keyInfo.ShortName == key ).GetDataValue( plus );

      // 0.125 becomes "12.5" as a percentage, and 1.0456 rounds to "1.05".
      Assert.Equal( new[] { "Vanilla", "12.5", "1.05", "Yes", "3" },
        new[] { "Name", "DefaultPercentage", "GramsPerML", "Deactivated", "RecipeCount" }.Select( value ) );
      // Changing the wrapped ingredient after building plus changes the result, so values are read
      // when asked for.
      ingredient.Deactivated = false;
      Assert.Equal( "No", value( "Deactivated" ) );
    }

    [Fact]
    public void NewReportDialog_NeedsAFreeName_AndGivesTheChosenType()
    {
      CustomReports reports = new CustomReports();
      reports.CreateCustomReport( "Soup", CustomReport.ReportTypeValue.Recipe );
      GetCustomReportNameForm dialog = new GetCustomReportNameForm( reports );
      TextBox name = Ui.Get<TextBox>( dialog, "textBoxReportName" );
      Button create = Ui.Get<Button>( dialog, "buttonCreate" );
      DialogResult result = DialogResult.None;

      // The first answer works the dialog itself. Its first click opens a message box inside it,
      // which the timer finds and closes with the second answer before the click returns.
      var seen = Ui.Answer( () => result = dialog.ShowDialog(), form =>
      {
        Assert.False( create.Enabled );
        name.Text = "   ";
        Assert.False( create.Enabled );
        // Create enables for "SOUP", so the case-insensitive duplicate check happens only on the
        // click.
        name.Text = "SOUP";
        Assert.True( create.Enabled );
        create.PerformClick();
        // The surrounding spaces are trimmed, so the result is "Stew".
        name.Text = " Stew ";
        Ui.Get<RadioButton>( dialog, "radioButtonIngredient" ).Checked = true;
        create.PerformClick();
      }, Ui.Click( "OK" ) );
      Assert.Equal( new[] { "New custom report", "Duplicate name: Report with the same name already exists." }, seen );
      Assert.Equal( DialogResult.OK, result );
      Assert.Equal( "Stew", dialog.NewReportName );
      Assert.Equal( CustomReport.ReportTypeValue.Ingredient, dialog.NewReportType );
    }

    [Theory]
    [InlineData( "Stew", "ctrl+s", DialogResult.OK )]
    [InlineData( "Stew", "Escape", DialogResult.Cancel )]
    [InlineData( " ", "ctrl+s Escape", DialogResult.Cancel )]
    public void NewReportDialog_HotKeysCreateAndCancel( string name, string keys, DialogResult expected )
    {
      GetCustomReportNameForm dialog = new GetCustomReportNameForm( new CustomReports() );
      DialogResult result = DialogResult.None;

      Ui.Answer( () => result = dialog.ShowDialog(), form =>
      {
        Ui.Get<TextBox>( dialog, "textBoxReportName" ).Text = name;
        // Points the mouse into the dialog at client point (40, 10) before xdotool sends the keys.
        Ui.Xdo( Ui.At( form, 40, 10 ), "key " + keys );
      } );
      Assert.Equal( expected, result );
      // A cancelled dialog leaves NewReportName null.
      Assert.Equal( expected == DialogResult.OK ? "Stew" : null, dialog.NewReportName );
    }

    [Fact]
    public void AFormWithSaveRestoreLocation_ReopensWhereItWasClosed()
    {
      GetCustomReportNameForm first = new GetCustomReportNameForm( new CustomReports() );
      first.Show();
      // Each pause lets the form process showing, moving or closing before the next step.
      Ui.Pump( () => false, 300 );
      first.Location = new Point( 123, 77 );
      Ui.Pump( () => false, 300 );
      first.Close();
      GetCustomReportNameForm second = new GetCustomReportNameForm( new CustomReports() );
      second.Show();
      Ui.Pump( () => false, 300 );
      // The second form opening at the first one's last spot shows that the location is saved on
      // close and restored on load.
      Assert.Equal( new Point( 123, 77 ), second.Location );
      second.Close();
    }

    [Fact]
    public void TheExample_InPortableMode_KeepsItsReportsBesideTheProgram_AndPrintsThem()
    {
      string program = Path.Combine( this.Dir, "program" );
      Directory.CreateDirectory( program );
      foreach ( string file in Directory.GetFiles( AppDomain.CurrentDomain.BaseDirectory ) )
        File.Copy( file, Path.Combine( program, Path.GetFileName( file ) ) );
      // The indicator file beside the program switches it to portable mode.
      File.WriteAllText( Path.Combine( program, "PortableIndicator.xml" ), "<Portable />" );
      ProcessStartInfo start = new ProcessStartInfo( "mono", "ReportExample.exe SampleJuiceData.xml \"{Name} rated {Rating}\"" )
        { WorkingDirectory = program, UseShellExecute = false, RedirectStandardOutput = true };
      Process example = Process.Start( start );

      // Waits until the dialog is visible, focuses it, types the report name and confirms.
      Ui.Xdo( "search --sync --onlyvisible --name \"New custom report\" windowfocus --sync", "type Favourites", "key Return" );
      // Standard output is read to the end before waiting, so a full pipe can't stall the child
      // process.
      string output = example.StandardOutput.ReadToEnd();
      Assert.True( example.WaitForExit( 20000 ) );
      // Removing "\r" makes the check independent of line endings.
      Assert.Contains( "== Favourites (Recipes): \n\nStrawberry Cream rated 4\nCool Mint rated 3\n", output.Replace( "\r", "" ) );
      Assert.Contains( "Strawberry (TFA) | 30 ml | 1\n", output.Replace( "\r", "" ) );
      // In portable mode the saved report file sits in a Data folder beside the program.
      Assert.Contains( "<ReportName>Favourites</ReportName>", File.ReadAllText( Path.Combine( program, "Data", "CustomReports.xml" ) ) );
    }
  }
}

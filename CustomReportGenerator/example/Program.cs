/*
 * Works in a fixed order. The data file loads before any dialog opens. The column text is checked
 * against the chosen report type before the report is created, so invalid text adds nothing to the
 * collection. Printing starts only after SaveReports. Exit code 2 means a wrong argument count; 1
 * means a failed load, a cancelled dialog or invalid text; 0 means success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CoreRecords;
using CustomReportGenerator;

namespace ReportExample
{
  /// <summary>
  /// ReportExample.exe juiceDataFile columnText: names a new report in the dialog, gives it one
  /// column with the text, saves the report collection (seeded from the samples on first run) and
  /// prints every report over the file's recipes or ingredients.
  /// </summary>
  static class Program
  {
    [STAThread]
    static int Main( string[] args )
    {
      JuiceData                        theData;
      CustomReports                    allReports;
      string                           message;

      if ( args.Length != 2 )
      {
        Console.WriteLine( "Usage: ReportExample.exe <juice data file> <column text, such as \"{Name} {Rating}\">" );
        return( 2 );
      }
      // No owner, no message box and no reserved object; on failure the kept reason is printed
      // instead.
      theData = JuiceData.LoadData( args[0], null, false, null );
      if ( theData == null )
      {
        Console.WriteLine( JuiceData.GetLastError() );
        return( 1 );
      }
      allReports = CustomReports.LoadReports();
      using ( GetCustomReportNameForm dlog = new GetCustomReportNameForm( allReports ) )
      {
        if ( dlog.ShowDialog() != DialogResult.OK )
          return( 1 );
        // The parsed fields are not kept here; a null result only signals invalid text, with the
        // reason in message.
        if ( Program.ParseColumn( args[1], dlog.NewReportType, out message ) == null )
        {
          Console.WriteLine( message );
          return( 1 );
        }
        CustomReport theReport = allReports.CreateCustomReport( dlog.NewReportName, dlog.NewReportType );
        theReport.CreateNewColumn( "Column 1" ).ColumnData = args[1];
      }
      allReports.SaveReports();

      foreach ( CustomReport report in allReports.AllReports )
      {
        Console.WriteLine( "== " + report.ToString() + ": " + report.ReportHeader );
        Console.WriteLine( String.Join( " | ", report.ReportColumns.Select( column => column.ColumnTitle ) ) );
        if ( report.ReportType == CustomReport.ReportTypeValue.Recipe )
        {
          foreach ( Recipe recipe in theData.AllRecipes )
            Console.WriteLine( Program.ReportLine( report, keyInfo => keyInfo.GetDataValue( recipe ) ) );
        }
        else
        {
          foreach ( Ingredient ingredient in theData.AllIngredients )
          {
            // The count matches entries by ingredient name, not by object: an ingredient named in
            // 3 of 5 recipes gets 3.
            IngredientPlus plus = new IngredientPlus( ingredient, theData.AllRecipes.Count( recipe =>
              recipe.AllIngredients.Any( entry => entry.RecipeIngredient.Name == ingredient.Name ) ) );
            Console.WriteLine( Program.ReportLine( report, keyInfo => keyInfo.GetDataValue( plus ) ) );
          }
        }
      }
      return( 0 );
    }

    private static List<FieldDefinition> ParseColumn( string text, CustomReport.ReportTypeValue reportType, out string message )
    {
      // Any type other than Recipe is checked as an ingredient column.
      if ( reportType == CustomReport.ReportTypeValue.Recipe )
        return( FieldDefinition.IsRecipeStringValid( text, out message ) );
      return( FieldDefinition.IsIngredientStringValid( text, out message ) );
    }

    /// <summary>
    /// Each column's text with every {keyword} replaced by the record's value, last field first so
    /// that the earlier fields' indexes still hold.
    /// </summary>
    private static string ReportLine( CustomReport report, Func<KeywordInfo, string> valueOf )
    {
      return( String.Join( " | ", report.ReportColumns.Select( column =>
      {
        string                         message;
        string                         text = column.ColumnData;
        List<FieldDefinition>          fields = Program.ParseColumn( text, report.ReportType, out message );

        // A column whose text does not parse prints the parse message in its place.
        if ( fields == null )
          return( message );
        // The tail starts at EndIndex + 1, so EndIndex is the field's last character. For example,
        // with fields at 0 to 5 and 7 to 14, replacing the one at 7 to 14 first leaves characters
        // 0 to 5 unchanged, so the first field's indexes still hold.
        foreach ( FieldDefinition field in Enumerable.Reverse( fields ) )
          text = text.Substring( 0, field.StartIndex ) + valueOf( field.KeyInfo ) + text.Substring( field.EndIndex + 1 );
        return( text );
      } ) ) );
    }
  }
}

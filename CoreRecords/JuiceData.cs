using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CoreRecords
{
  /// <summary>
  /// The recipes and ingredients of one juice data file, stored as XML. Load and save failures
  /// keep their reason for GetLastError.
  /// </summary>
  public class JuiceData
  {
    public List<Recipe>                AllRecipes { get; set; } = new List<Recipe>();
    public List<Ingredient>            AllIngredients { get; set; } = new List<Ingredient>();
    private static string              LastError = "";

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to rebuild the data on load.
    /// </summary>
    public JuiceData()
    {
    }

    /// <summary>
    /// newFile true gives a new file's data, which starts empty; a file's own data comes from
    /// LoadData instead. owner is not used here.
    /// </summary>
    public JuiceData( bool newFile, object owner )
    {
    }

    public static string GetLastError()
    {
      return( LastError );
    }

    /// <summary>
    /// Returns null when the file cannot be read, with the reason kept for GetLastError and, when
    /// showError is true, shown. The recipes' entries are then pointed at the file's own
    /// ingredients of the same name. owner and reserved are not used here.
    /// </summary>
    public static JuiceData LoadData( string pathName, object owner, bool showError, object reserved )
    {
      JuiceData                                  theData;
      XmlSerializer                              readSerializer;

      try
      {
        readSerializer = new XmlSerializer(typeof(JuiceData));
        using ( Stream fileH = File.Open(pathName, FileMode.Open) )
          theData = (JuiceData)readSerializer.Deserialize( fileH );
      }
      catch ( Exception e )
      {
        LastError = "Error loading juice data file " + pathName + ":\n" + ( e.InnerException ?? e ).Message;
        if ( showError == true )
          MessageBox.Show( LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
        return( null );
      }
      foreach ( RecipeEntry entry in theData.AllRecipes.SelectMany( recipe => recipe.AllIngredients ) )
        entry.RecipeIngredient = theData.FindIngredient( entry.RecipeIngredient.Name ) ?? entry.RecipeIngredient;
      return( theData );
    }

    /// <summary>
    /// Returns false when the file cannot be written, with the reason kept for GetLastError.
    /// reserved is not used here.
    /// </summary>
    public bool SaveData( string pathName, object reserved )
    {
      XmlSerializer                              writeSerializer;

      try
      {
        writeSerializer = new XmlSerializer(typeof(JuiceData));
        // Create truncates, so a shorter save leaves no old bytes at the end.
        using ( Stream fileH = File.Open(pathName, FileMode.Create) )
          writeSerializer.Serialize( fileH, this );
      }
      catch ( Exception e )
      {
        LastError = "Error saving juice data file " + pathName + ":\n" + e.Message;
        return( false );
      }
      return( true );
    }

    /// <summary>
    /// The first ingredient with that exact name, or null.
    /// </summary>
    public Ingredient FindIngredient( string name )
    {
      return( this.AllIngredients.FirstOrDefault( ingredient => ingredient.Name == name ) );
    }

    /// <summary>
    /// Returns "" when the dialog is cancelled.
    /// </summary>
    public static string GetOpenFileName( string defaultDirectory, string filter )
    {
      using ( OpenFileDialog dlog = new OpenFileDialog() )
      {
        dlog.InitialDirectory = defaultDirectory;
        dlog.Filter = filter;
        dlog.CheckFileExists = true;
        if ( dlog.ShowDialog() != DialogResult.OK )
          return( "" );
        return( dlog.FileName );
      }
    }

    /// <summary>
    /// Returns "" when the dialog is cancelled.
    /// </summary>
    public static string GetSaveFileName( string defaultDirectory, string filter, string defaultName )
    {
      using ( SaveFileDialog dlog = new SaveFileDialog() )
      {
        dlog.InitialDirectory = defaultDirectory;
        dlog.Filter = filter;
        dlog.FileName = defaultName;
        if ( dlog.ShowDialog() != DialogResult.OK )
          return( "" );
        return( dlog.FileName );
      }
    }
  }
}

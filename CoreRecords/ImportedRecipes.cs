using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CoreRecords
{
  /// <summary>
  /// A recipe imported from a .REC file: one Recipe stored as XML, as XmlSerializer writes it.
  /// </summary>
  public class ImportedRECData
  {
    public Recipe                      TheRecipe;

    /// <summary>
    /// Returns theData with TheRecipe filled, or null when the file cannot be read.
    /// </summary>
    public static ImportedRECData LoadTheRecipe( string filePath, ImportedRECData theData )
    {
      try
      {
        XmlSerializer readSerializer = new XmlSerializer(typeof(Recipe));
        using ( Stream fileH = File.Open(filePath, FileMode.Open) )
          theData.TheRecipe = (Recipe)readSerializer.Deserialize( fileH );
      }
      catch
      {
        return( null );
      }
      return( theData );
    }
  }

  /// <summary>
  /// A recipe imported from a .MIX file: a text file with the recipe's name on its first line and
  /// one ingredient name on each line after it. Blank lines are skipped.
  /// </summary>
  public class ImportedMIXData
  {
    public Recipe                      TheRecipe;

    /// <summary>
    /// Returns theData with TheRecipe filled, or null when the file cannot be read or holds no
    /// name.
    /// </summary>
    public static ImportedMIXData LoadTheRecipe( ImportedMIXData theData, string filePath )
    {
      string[]                         lines;

      try
      {
        lines = File.ReadAllLines( filePath ).Select( line => line.Trim() ).Where( line => line != "" ).ToArray();
      }
      catch
      {
        return( null );
      }
      if ( lines.Length == 0 )
        return( null );
      theData.TheRecipe = new Recipe() { Name = lines[0] };
      theData.TheRecipe.AllIngredients = lines.Skip( 1 ).Select( name => new RecipeEntry() { RecipeIngredient = new Ingredient() { Name = name } } ).ToList();
      return( theData );
    }
  }
}

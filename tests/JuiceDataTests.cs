/*
 * Checks that a juice data file written by SaveData comes back through LoadData with every field
 * kept, and that a failed load or save gives null or false and leaves its reason in
 * JuiceData.GetLastError, which each check reads right after the call.
 */
using System;
using System.IO;
using System.Linq;
using CoreRecords;
using Xunit;

namespace Tests
{
  public class JuiceDataTests : TestBase
  {
    /// <summary>
    /// Compares every public property value of the two objects, leaving out AllIngredients; the
    /// round-trip test checks that list separately, by object identity.
    /// </summary>
    private static void AssertSameFields( object expected, object actual )
    {
      foreach ( var property in expected.GetType().GetProperties().Where( property => property.Name != "AllIngredients" ) )
        Assert.Equal( property.GetValue( expected ), property.GetValue( actual ) );
    }

    [Fact]
    public void SaveAndLoad_KeepEveryField_AndRecipesPointAtTheFilesOwnIngredients()
    {
      Ingredient ingredient = new Ingredient() { Name = "Vanilla", DefaultNotes = "n", IngredientLocation = "shelf", ManufacturerName = "TFA",
        FolderName = "f", Vendor = "v", DefaultPercentage = 0.05M, DefaultPGPercentage = 1M, DefaultVGPercentage = 0.5M, DefaultMGNicotineLevel = 3M,
        DefaultDropsPerML = 20M, DefaultGramsPerML = 1.04M, AmountInInventory = 12.5M, Deactivated = true };
      Recipe recipe = new Recipe() { Name = "Custard", Notes = "rich", RecipeCategory = "Dessert", CalculatedNicLevel = 3M, CalculatedPGLevel = 0.3M,
        CalculatedVGLevel = 0.7M, CalculatedFlavorLevel = 0.15M, CalculatedFlavorWeight = 4.2M, CalculatedAmountToMake = 30M, CalculatedCost = 2.75M,
        RecipeRating = 5, DaysToSteep = 14, LastMadeDate = new DateTime( 2026, 5, 1 ) };
      // The recipe holds a clone rather than the ingredient itself, so the Same check below shows
      // that loading links the recipe's entry to the file's own ingredient object.
      recipe.AllIngredients.Add( new RecipeEntry() { RecipeIngredient = (Ingredient)ingredient.CloneEntry() } );
      JuiceData data = new JuiceData( true, null );
      data.AllRecipes.Add( recipe );
      data.AllIngredients.Add( ingredient );
      string path = Path.Combine( this.Dir, "juice.xml" );

      Assert.True( data.SaveData( path, null ) );
      JuiceData loaded = JuiceData.LoadData( path, null, false, null );
      AssertSameFields( recipe, loaded.AllRecipes.Single() );
      AssertSameFields( ingredient, loaded.AllIngredients.Single() );
      Assert.Same( loaded.AllIngredients[0], loaded.AllRecipes[0].AllIngredients.Single().RecipeIngredient );
    }

    [Fact]
    public void AMissingOrBrokenFile_GivesNullAndTheReason()
    {
      string missing = Path.Combine( this.Dir, "missing.xml" );
      string broken = Path.Combine( this.Dir, "broken.xml" );
      // An XML document cut off before its end elements, so it cannot be parsed.
      File.WriteAllText( broken, "<JuiceData><AllRecipes>" );

      Assert.Null( JuiceData.LoadData( missing, null, false, null ) );
      Assert.StartsWith( "Error loading juice data file " + missing, JuiceData.GetLastError() );
      Assert.Null( JuiceData.LoadData( broken, null, false, null ) );
      Assert.StartsWith( "Error loading juice data file " + broken, JuiceData.GetLastError() );
      // The folder part of this path is a file that does not exist, so the write cannot succeed.
      Assert.False( new JuiceData( true, null ).SaveData( Path.Combine( missing, "juice.xml" ), null ) );
      Assert.StartsWith( "Error saving juice data file", JuiceData.GetLastError() );
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreRecords
{
  /// <summary>
  /// One recipe of a juice data file. The Calculated values are stored as the calculator last
  /// worked them out; nothing here computes them.
  /// </summary>
  public class Recipe
  {
    public string                      Name { get; set; } = "";
    public string                      Notes { get; set; } = "";
    public string                      RecipeCategory { get; set; } = "";
    public decimal                     CalculatedNicLevel { get; set; }
    public decimal                     CalculatedPGLevel { get; set; }
    public decimal                     CalculatedVGLevel { get; set; }
    public decimal                     CalculatedFlavorLevel { get; set; }
    public decimal                     CalculatedFlavorWeight { get; set; }
    public decimal                     CalculatedAmountToMake { get; set; }
    public decimal                     CalculatedCost { get; set; }
    public int                         RecipeRating { get; set; }
    public int                         DaysToSteep { get; set; }
    public DateTime                    LastMadeDate { get; set; }
    public List<RecipeEntry>           AllIngredients { get; set; } = new List<RecipeEntry>();

    /// <summary>
    /// The copy gets its own entries, but they still point at the same Ingredient objects.
    /// </summary>
    public object CloneEntry()
    {
      Recipe                    theCopy = (Recipe)this.MemberwiseClone();

      theCopy.AllIngredients = this.AllIngredients.Select( entry => new RecipeEntry() { RecipeIngredient = entry.RecipeIngredient } ).ToList();
      return( theCopy );
    }

    public override string ToString()
    {
      return( this.Name );
    }
  }

  /// <summary>
  /// An ingredient as a recipe uses it. In a loaded file it points at that file's own Ingredient
  /// of the same name.
  /// </summary>
  public class RecipeEntry
  {
    public Ingredient                  RecipeIngredient { get; set; }
  }
}

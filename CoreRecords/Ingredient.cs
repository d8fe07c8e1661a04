using System;

namespace CoreRecords
{
  /// <summary>
  /// One ingredient of a juice data file. Percentages are fractions, so 0.125 means 12.5%.
  /// </summary>
  public class Ingredient
  {
    public string                      Name { get; set; } = "";
    public string                      DefaultNotes { get; set; } = "";
    public string                      IngredientLocation { get; set; } = "";
    public string                      ManufacturerName { get; set; } = "";
    public string                      FolderName { get; set; } = "";
    public string                      Vendor { get; set; } = "";
    public decimal                     DefaultPercentage { get; set; }
    public decimal                     DefaultPGPercentage { get; set; }
    public decimal                     DefaultVGPercentage { get; set; }
    public decimal                     DefaultMGNicotineLevel { get; set; }
    public decimal                     DefaultDropsPerML { get; set; }
    public decimal                     DefaultGramsPerML { get; set; }
    public decimal                     AmountInInventory { get; set; }
    public bool                        Deactivated { get; set; }

    /// <summary>
    /// Every field is a value or a string, so a shallow copy shares nothing that can change.
    /// </summary>
    public object CloneEntry()
    {
      return( this.MemberwiseClone() );
    }

    public override string ToString()
    {
      return( this.Name );
    }
  }
}

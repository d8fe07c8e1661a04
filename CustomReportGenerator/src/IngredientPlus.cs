/*
 * Wraps a CoreRecords.Ingredient so report code can read its fields as flat public properties,
 * alongside UsedInRecipes, a recipe count the wrapper stores itself. Every other getter reads
 * straight through to the wrapped record at call time, so a later change to that record shows up
 * in the wrapper. KeywordInfo.GetDataValue finds these public properties by name through
 * reflection.
 */
namespace CustomReportGenerator
{
    public class IngredientPlus
    {
        /// <summary>
        /// Kept private, so the reflection over public properties in KeywordInfo never matches it;
        /// report keywords can reach only the pass-through properties below.
        /// </summary>
        private CoreRecords.Ingredient BaseIngredient { get; set; }

        /// <summary>
        /// The only value the wrapper owns rather than forwards; it stays writable after
        /// construction and is exposed to reports through the RecipeCount keyword.
        /// </summary>
        public int UsedInRecipes { get; set; }

        public string Name
        {
            get
            {
                return BaseIngredient.Name;
            }
        }
        public decimal DefaultPercentage
        {
            get
            {
                return BaseIngredient.DefaultPercentage;
            }
        }
        public decimal DefaultPGPercentage
        {
            get
            {
                return BaseIngredient.DefaultPGPercentage;
            }
        }

        public decimal DefaultVGPercentage
        {
            get
            {
                return BaseIngredient.DefaultVGPercentage;
            }
        }
        public decimal DefaultMGNicotineLevel
        {
            get
            {
                return BaseIngredient.DefaultMGNicotineLevel;
            }
        }
        public decimal DefaultDropsPerML
        {
            get
            {
                return BaseIngredient.DefaultDropsPerML;
            }
        }
        public string DefaultNotes
        {
            get
            {
                return BaseIngredient.DefaultNotes;
            }
        }
        public string IngredientLocation
        {
            get
            {
                return BaseIngredient.IngredientLocation;
            }


        }
        public decimal DefaultGramsPerML
        {
            get
            {
                return BaseIngredient.DefaultGramsPerML;
            }


                    }
        public decimal AmountInInventory
        {
            get
            {
                return BaseIngredient.AmountInInventory;
            }
        }
        public string ManufacturerName
        {
            get
            {
                return BaseIngredient.ManufacturerName;
            }
        }
        public string FolderName
        {
            get
            {
                return BaseIngredient.FolderName;
            }
        }
        public bool Deactivated
        {
            get
            {
                return BaseIngredient.Deactivated;
            }
        }
        public string Vendor
        {
            get
            {
                return BaseIngredient.Vendor;
            }
        }

        /// <summary>
        /// baseIngredient must be non-null: it is stored without a check, and each pass-through
        /// getter dereferences it. recipeCount is taken as given, with no range check.
        /// </summary>
        public IngredientPlus(CoreRecords.Ingredient baseIngredient, int recipeCount)
        {
            BaseIngredient = baseIngredient;
            UsedInRecipes = recipeCount;
        }
    }

   
}

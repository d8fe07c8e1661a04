/*
 * Defines the report keywords and turns the value behind a keyword into display text. Each
 * KeywordInfo binds a short name, a KeyWordValues tag, the name of a public property and a
 * formatting kind; the static RecipeKeywords and IngredientKeyWords tables hold the instances.
 * GetDataValue looks up that property by name on a Recipe or an IngredientPlus through reflection,
 * reads it from the given record and formats it by PropertyType. It returns an empty string
 * whenever the property or its value is missing. The two overloads apply the same formatting rules
 * but keep separate property caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using CoreRecords;

namespace CustomReportGenerator
{
    public class KeywordInfo
    {
        /// <summary>
        /// Across the two tables each member here is used by exactly one keyword: RecipeName
        /// through RecipeCategory by recipes, IngredientName through RecipeCount by ingredients.
        /// </summary>
        public enum KeyWordValues
        {
            RecipeName,
            RecipeNotes,
            CalculatedNicLevel,
            CalculatedPGLevel,
            CalculatedVGLevel,
            CalculatedFlavorLevel,
            CalculatedFlavorWeight,
            CalculatedAmountToMake,
            CalculatedCost,
            RecipeRating,
            LastMadeDate,
            DaysToSteep,
            RecipeCategory,
            IngredientName,
            DefaultPercentage,
            DefaultPGPercentage,
            DefaultVGPercentage,
            DefaultMGNicotineLevel,
            DefaultDropsPerML,
            DefaultNotes,
            IngredientLocation,
            DefaultGramsPerML,
            AmountInInventory,
            ManufacturerName,
            FolderName,
            Deactivated,
            Vendor,
            RecipeCount
        }

        /// <summary>
        /// Picks the format in GetDataValue and also fixes the cast applied to the boxed value, so
        /// it must match the property's runtime type: BoolValue needs bool, IntValue int,
        /// DateTimeValue DateTime, StringValue string, and the other four kinds decimal. A mismatch
        /// makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public enum PropertyTypeValues
        {
            DecimalValue,
            PercentageValue,
            PercentageValueNoDecimal,
            IntValue,
            DateTimeValue,
            StringValue,
            BoolValue,
            CurrencyValue
        }

        public KeyWordValues KeyWordValue { get; set; }
        public string ShortName { get; set; }

        /// <summary>
        /// Must equal a public property name on Recipe or IngredientPlus exactly, case included; if
        /// it names nothing, GetDataValue returns an empty string instead of failing.
        /// </summary>
        public string PropertyName { get; set; }

        public PropertyTypeValues PropertyType { get; set; }

        public KeywordInfo(string shortName, KeyWordValues keyWordValue, string propertyName, PropertyTypeValues propertyType)
        {
            ShortName = shortName;
            KeyWordValue = keyWordValue;
            PropertyName = propertyName;
            PropertyType = propertyType;

        }

        /// <summary>
        /// Any place that turns a keyword into text shows its short name.
        /// </summary>
        public override string ToString()
        {
            return ShortName;
        }

        /// <summary>
        /// Static, so it is filled on the first Recipe lookup by any keyword and reused by all
        /// keywords afterwards.
        /// </summary>
        private static List<PropertyInfo> RecipeProperties = null;

        public string GetDataValue(Recipe theRecord)
        {
            if (RecipeProperties == null)
                RecipeProperties = typeof(Recipe).GetProperties().ToList();

            // FirstOrDefault gives null when PropertyName matches no property, which the next
            // check turns into an empty string.
            var theProp = RecipeProperties.Where(prop => prop.Name == PropertyName).FirstOrDefault();

            if (theProp == null)
                return "";

            // theRecord is the reflection target, so a null record makes reading an instance
            // property throw.
            var theValue = theProp.GetValue(theRecord, null);

            // A null value, such as an unset string, yields an empty string before any cast is
            // tried.
            if (theValue == null)
                return "";

            switch (PropertyType)
            {
                case PropertyTypeValues.BoolValue:
                    if ((bool)theValue)
                        return "Yes";

                    return "No";

                // Uses the current culture's currency format, so symbol and separators follow the
                // machine settings.
                case PropertyTypeValues.CurrencyValue:
                    return ((decimal)theValue).ToString("C");

                

                // Drops the time of day and prints the current culture's short date pattern.
                case PropertyTypeValues.DateTimeValue:
                    return ((DateTime)theValue).Date.ToString("d");

                // Groups thousands and keeps at most two decimals, dropping trailing zeros:
                // 1234.567 prints as "1,234.57" and 5.0 as "5", with separators per the current
                // culture.
                case PropertyTypeValues.DecimalValue:
                    return ((decimal)theValue).ToString("#,##0.##");

                case PropertyTypeValues.IntValue:
                    return ((int)theValue).ToString("#,##0");

                // Stored values are fractions scaled by 100 here: 0.125 becomes 12.5 and prints
                // "12.5". No percent sign is added and no thousands separator is used.
                case PropertyTypeValues.PercentageValue:
                    return ((decimal)theValue * 100.0M).ToString("#0.##");

                // Same scaling, rounded to a whole number with grouping: 0.708 becomes 70.8 and
                // prints "71".
                case PropertyTypeValues.PercentageValueNoDecimal:
                    return ((decimal) theValue*100.0M).ToString("#,##0");

                case PropertyTypeValues.StringValue:
                    return (string)theValue;
            }

            // Reached only when PropertyType holds a value outside the eight listed members.
            return "";
        }

        /// <summary>
        /// Separate cache for IngredientPlus; Type.GetProperties without binding flags returns
        /// public properties only, so the private BaseIngredient is never matched.
        /// </summary>
        private static List<PropertyInfo> IngredientProperties = null;

        /// <summary>
        /// Mirrors the Recipe overload step for step, so a formatting change has to be made in
        /// both.
        /// </summary>
        public string GetDataValue(IngredientPlus theRecord)
        {
            if (IngredientProperties == null)
                IngredientProperties = typeof(IngredientPlus).GetProperties().ToList();

            var theProp = IngredientProperties.Where(prop => prop.Name == PropertyName).FirstOrDefault();

            if (theProp == null)
                return "";

            var theValue = theProp.GetValue(theRecord, null);

            if (theValue == null)
                return "";

            switch (PropertyType)
            {
                case PropertyTypeValues.BoolValue:
                    if ((bool)theValue)
                        return "Yes";

                    return "No";

                case PropertyTypeValues.CurrencyValue:
                    return ((decimal)theValue).ToString("C");



                case PropertyTypeValues.DateTimeValue:
                    return ((DateTime)theValue).Date.ToString("d");

                case PropertyTypeValues.DecimalValue:
                    return ((decimal)theValue).ToString("#,##0.##");

                case PropertyTypeValues.IntValue:
                    return ((int)theValue).ToString("#,##0");

                case PropertyTypeValues.PercentageValue:
                    return ((decimal)theValue * 100.0M).ToString("#0.##");

                case PropertyTypeValues.PercentageValueNoDecimal:
                    return ((decimal)theValue * 100.0M).ToString("#,##0");

                case PropertyTypeValues.StringValue:
                    return (string)theValue;
            }

            return "";
        }

        /// <summary>
        /// Recipe keywords; short names are unique within this table, but Name, Notes, NicLevel,
        /// PGPercentage and VGPercentage also appear in IngredientKeyWords, so a short name alone
        /// does not tell the tables apart. PG and VG print as whole percentages, flavor with up to
        /// two decimals.
        /// </summary>
        public static KeywordInfo[] RecipeKeywords = new KeywordInfo[]
        {
            new KeywordInfo("Name", KeyWordValues.RecipeName, "Name", PropertyTypeValues.StringValue),
            new KeywordInfo("Notes", KeyWordValues.RecipeNotes, "Notes", PropertyTypeValues.StringValue),
            new KeywordInfo("NicLevel", KeyWordValues.CalculatedNicLevel, "CalculatedNicLevel", PropertyTypeValues.DecimalValue),
            new KeywordInfo("PGPercentage", KeyWordValues.CalculatedPGLevel, "CalculatedPGLevel", PropertyTypeValues.PercentageValueNoDecimal),
            new KeywordInfo("VGPercentage", KeyWordValues.CalculatedVGLevel, "CalculatedVGLevel", PropertyTypeValues.PercentageValueNoDecimal),
            new KeywordInfo("FlavorPercentage", KeyWordValues.CalculatedFlavorLevel,  "CalculatedFlavorLevel", PropertyTypeValues.PercentageValue),
            new KeywordInfo("TotalFlavorWeight", KeyWordValues.CalculatedFlavorWeight,  "CalculatedFlavorWeight",  PropertyTypeValues.DecimalValue),
            new KeywordInfo("AmountToMake", KeyWordValues.CalculatedAmountToMake,  "CalculatedAmountToMake",  PropertyTypeValues.DecimalValue),
            new KeywordInfo("Cost", KeyWordValues.CalculatedCost,  "CalculatedCost", PropertyTypeValues.CurrencyValue),
            new KeywordInfo("Rating", KeyWordValues.RecipeRating,"RecipeRating", PropertyTypeValues.IntValue),
            new KeywordInfo("LastMade", KeyWordValues.LastMadeDate, "LastMadeDate", PropertyTypeValues.DateTimeValue),
            new KeywordInfo("DaysToSteep", KeyWordValues.DaysToSteep, "DaysToSteep", PropertyTypeValues.IntValue),
            new KeywordInfo("Category", KeyWordValues.RecipeCategory,"RecipeCategory",  PropertyTypeValues.StringValue),
        };

        /// <summary>
        /// Ingredient keywords, read through IngredientPlus; RecipeCount maps to UsedInRecipes, the
        /// count the wrapper holds, while every other entry reads a pass-through ingredient field.
        /// </summary>
        public static KeywordInfo[] IngredientKeyWords = new KeywordInfo[]
        {
            new KeywordInfo("Name", KeyWordValues.IngredientName, "Name", PropertyTypeValues.StringValue),
            new KeywordInfo("DefaultPercentage", KeyWordValues.DefaultPercentage, "DefaultPercentage", PropertyTypeValues.PercentageValue),
            new KeywordInfo("PGPercentage", KeyWordValues.DefaultPGPercentage, "DefaultPGPercentage", PropertyTypeValues.PercentageValueNoDecimal),
            new KeywordInfo("VGPercentage", KeyWordValues.DefaultVGPercentage, "DefaultVGPercentage", PropertyTypeValues.PercentageValueNoDecimal),
            new KeywordInfo("NicLevel", KeyWordValues.DefaultMGNicotineLevel, "DefaultMGNicotineLevel", PropertyTypeValues.DecimalValue),
            new KeywordInfo("DropsPerML", KeyWordValues.DefaultDropsPerML, "DefaultDropsPerML", PropertyTypeValues.DecimalValue),
            new KeywordInfo("Notes", KeyWordValues.DefaultNotes, "DefaultNotes", PropertyTypeValues.StringValue),
            new KeywordInfo("Location", KeyWordValues.IngredientLocation, "IngredientLocation", PropertyTypeValues.StringValue),
            new KeywordInfo("GramsPerML", KeyWordValues.DefaultGramsPerML, "DefaultGramsPerML", PropertyTypeValues.DecimalValue),
            new KeywordInfo("AmountInInventory", KeyWordValues.AmountInInventory, "AmountInInventory", PropertyTypeValues.DecimalValue),
            new KeywordInfo("ManufacturerName", KeyWordValues.ManufacturerName, "ManufacturerName", PropertyTypeValues.StringValue),
            new KeywordInfo("FolderName", KeyWordValues.FolderName, "FolderName", PropertyTypeValues.StringValue),
            new KeywordInfo("Deactivated", KeyWordValues.Deactivated, "Deactivated", PropertyTypeValues.BoolValue),
            new KeywordInfo("Vendor", KeyWordValues.Vendor, "Vendor", PropertyTypeValues.StringValue),
            new KeywordInfo("RecipeCount", KeyWordValues.RecipeCount, "UsedInRecipes", PropertyTypeValues.IntValue)
        };
    }
}

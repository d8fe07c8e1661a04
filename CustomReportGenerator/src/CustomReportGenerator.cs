/*
 * Keeps a collection of custom report definitions and saves it as XML. The file lives in a Data
 * folder beside the executable when a portable indicator file is there, and in the user's roaming
 * application-data folder otherwise. LoadReports seeds a missing file from an embedded sample
 * resource, then deserializes it. Single reports can be exported, imported or copied through a
 * file dialog, and imports get a numeric suffix when their name is taken. FieldDefinition parses
 * brace-delimited fields out of a template string and matches them, ignoring case, against the
 * recipe or ingredient keyword lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace CustomReportGenerator
{
  public class CustomReports
  {
    /// <summary>
    /// The methods below that add, rename or delete each replace this list with a copy sorted by
    /// ReportName. Changing the list directly skips that sort. The public setter also lets
    /// XmlSerializer fill it.
    /// </summary>
    public List<CustomReport>                AllReports { get; set; } = new List<CustomReport>();
    /// <summary>
    /// Set only by GetPathName when the portable indicator file is found. Once PortableMode is
    /// true, nothing here sets it back to false.
    /// </summary>
    public static string                     PortablePathName = "";
    public static bool                       PortableMode = false;
    /// <summary>
    /// Each constant begins with a backslash because it is appended directly to a directory path
    /// with no separator.
    /// </summary>
    public const string                      PortableSubdirectory = @"\Data";
    public const string                      PortableFileName = @"\PortableIndicator.xml";
    public const string                      CustomReportFileName = @"\CustomReports.xml";
    public const string                      SubDirName = @"\JuiceCalculator";

    /// <summary>
    /// If the file is still missing, unreadable or malformed, the catch returns an empty collection
    /// rather than throwing, so callers always get a non-null result.
    /// </summary>
    public static CustomReports LoadReports()
    {
      CustomReports                                  reports;
      string                                         pathName = GetPathName();
      Stream                                         fileH = null;
      System.Xml.Serialization.XmlSerializer         readSerializer;

      // CreatePreLoadedReports swallows its own errors, so the open below may still fail; the
      // catch handles that case.
      if ( File.Exists(pathName) == false )
        CustomReports.CreatePreLoadedReports( pathName );
      try
      {
        readSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomReports));
        fileH = File.Open(pathName, FileMode.Open);
        reports = (CustomReports)readSerializer.Deserialize( fileH );
        fileH.Close();
        fileH.Dispose();
      }
      catch
      {
        if ( fileH != null )
          fileH.Close();
        reports = new CustomReports();
      }
      return( reports );
    }

    /// <summary>
    /// Writes the embedded sample bytes unchanged as the initial report file, creating its folder
    /// first. Any exception is swallowed.
    /// </summary>
    private static void CreatePreLoadedReports( string fileName )
    {
      string                      subdirName;

      try
      {
        subdirName = Path.GetDirectoryName( fileName );
        if (Directory.Exists( subdirName ) == false )
          Directory.CreateDirectory( subdirName );
        byte[]   prebuiltReports = Properties.Resources.CustomReportsSamples;
        File.WriteAllBytes( fileName, prebuiltReports );
      }
      catch
      {
      }
      return;
    }

    /// <summary>
    /// Writes the whole collection to the file from GetPathName. On failure it shows a message box
    /// and returns false.
    /// </summary>
    public bool SaveReports()
    {
      string                                      pathName = GetPathName();
      Stream                                      fileH = null;
      System.Xml.Serialization.XmlSerializer      writeSerializer;

      try
      {
        writeSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomReports));
        // Opening with OpenOrCreate and closing at once makes sure the file exists, because
        // FileMode.Truncate throws on a missing file. Truncating also keeps leftover bytes from
        // longer old content out of the new XML.
        fileH = File.Open(pathName, FileMode.OpenOrCreate);
        fileH.Close();
        fileH.Dispose();
        fileH = File.Open(pathName, FileMode.Truncate);
        writeSerializer.Serialize(fileH, this);
        fileH.Close();
        fileH.Dispose();
      }
      catch (Exception e)
      {
        if ( fileH != null )
          fileH.Close();
        MessageBox.Show( "Error saving custom reports:\n" + e.Message, "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Hand );
        return( false );
      }
      return( true );
    }

    /// <summary>
    /// Returns true only when the file opens and deserializes as a CustomReports. The result is
    /// thrown away. fileOpened tells the catch whether the stream still needs closing.
    /// </summary>
    public static bool IsReportFileValid( string pathName )
    {
      bool                            fileOpened = false;
      Stream                          fileH = null;

      try
      {
        System.Xml.Serialization.XmlSerializer      readSerializer;

        readSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomReports));
        fileH = File.Open(pathName, FileMode.Open);
        fileOpened = true;
        readSerializer.Deserialize( fileH );
        fileH.Close();
        fileOpened = false;
        fileH.Dispose();
      }
      catch
      {
        if ( fileOpened == true )
        {
          fileH.Close();
          fileH.Dispose();
        }
        return( false );
      }
      return( true );
    }

    /// <summary>
    /// Duplicate names are not checked here. The new report is returned so the caller can fill in
    /// its columns.
    /// </summary>
    public CustomReport CreateCustomReport( string reportName, CustomReport.ReportTypeValue reportType )
    {
      CustomReport            theReport = new CustomReport( reportName, reportType );

      this.AllReports.Add( theReport );
      // OrderBy is a stable sort, so reports with equal names keep the order in which they were
      // added.
      this.AllReports = this.AllReports.OrderBy(theRecord => theRecord.ReportName).ToList();
      return( theReport );
    }

    public void AddCustomReport( CustomReport newReport )
    {
      this.AllReports.Add( newReport );
      this.AllReports = this.AllReports.OrderBy(theRecord => theRecord.ReportName).ToList();
      return;
    }

    /// <summary>
    /// Re-sorts because the renamed report's position depends on its name. Uniqueness of newName is
    /// not checked.
    /// </summary>
    public void RenameReport( CustomReport theReport, string newName )
    {
      theReport.ReportName = newName;
      this.AllReports = this.AllReports.OrderBy(theRecord => theRecord.ReportName).ToList();
      return;
    }

    /// <summary>
    /// Case-insensitive match through ToUpper on both sides, so "Summary" finds "SUMMARY". Returns
    /// the first match in sorted order, or null when none matches.
    /// </summary>
    public CustomReport FindReport( string reportName )
    {
      CustomReport                    @theReport;

      theReport = (from @report in this.AllReports
        where @report.ReportName.ToUpper() == reportName.ToUpper()
        select @report).FirstOrDefault();
      return( theReport );
    }

    /// <summary>
    /// List.Remove uses reference equality here, since CustomReport does not override Equals. A
    /// report that is not in the list leaves it unchanged.
    /// </summary>
    public void DeleteReport( CustomReport report )
    {
      this.AllReports.Remove( report );
      this.AllReports = this.AllReports.OrderBy(theRecord => theRecord.ReportName).ToList();
      return;
    }

    /// <summary>
    /// Returns the full path of CustomReports.xml and creates its folder if needed. If the startup
    /// folder holds PortableIndicator.xml, the result is &lt;startup&gt;\Data\CustomReports.xml and
    /// the static portable fields are set. Otherwise the application-data folder is used.
    /// </summary>
    public static string GetPathName()
    {
      string                            pathName = "";

      if ( File.Exists(Application.StartupPath + PortableFileName) == true )
      {
        pathName = Application.StartupPath + PortableSubdirectory;
        PortablePathName = pathName;
        PortableMode = true;
      }
      else
        pathName = GetAppDataPath();

      if ( Directory.Exists(pathName) == false )
        Directory.CreateDirectory( pathName );

      pathName += CustomReportFileName;
      return( pathName );
    }

    /// <summary>
    /// Returns a folder, not the file. It gives the portable folder only after GetPathName has run
    /// and found the indicator. Otherwise it is the roaming ApplicationData folder plus the
    /// JuiceCalculator subfolder.
    /// </summary>
    public static string GetAppDataPath()
    {
      string                              pathName;

      if ( PortableMode == true )
        return( PortablePathName );
      else
        pathName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + SubDirName;
      return( pathName );
    }
  }

  /// <summary>
  /// A named report definition of either the recipe or the ingredient type, with a header and an
  /// ordered column list. XmlSerializer writes it alone for export and import, and as an element of
  /// CustomReports.AllReports.
  /// </summary>
  public class CustomReport
  {
    public enum ReportTypeValue { Recipe, Ingredient };
    public string                      ReportName { get; set; } = "";
    /// <summary>
    /// Zero is the first enum member, Recipe.
    /// </summary>
    public ReportTypeValue             ReportType { get; set; } = 0;
    public string                      ReportHeader { get; set; } = "";
    public List<CustomReportColumn>    ReportColumns { get; set; } = new List<CustomReportColumn>();
    
    /// <summary>
    /// XmlSerializer needs this parameterless constructor to build instances while reading.
    /// </summary>
    public CustomReport()
    {
    }

    public CustomReport( string reportName, ReportTypeValue reportType )
    {
      this.ReportName = reportName;
      this.ReportType = reportType;
    }

    /// <summary>
    /// Display text such as "Weekly (Recipes)". Any type other than Recipe is shown as
    /// "(Ingredients)".
    /// </summary>
    public override string ToString()
    {
      string                  theName = this.ReportName;

      if ( this.ReportType == ReportTypeValue.Recipe )
        theName += " (Recipes)";
      else
        theName += " (Ingredients)";
      return( theName );
    }

    /// <summary>
    /// Appends the column at the end, so list order is column order.
    /// </summary>
    public CustomReportColumn CreateNewColumn( string colName )
    {
      CustomReportColumn             theColumnReport;

      theColumnReport = new CustomReportColumn( colName );
      this.ReportColumns.Add( theColumnReport );
      return( theColumnReport );
    }

    public void DeleteColumn( CustomReportColumn theCol )
    {
      this.ReportColumns.Remove( theCol );
      return;
    }

    /// <summary>
    /// Asks for a target file, suggesting ReportName + ".xml". Returns false if the dialog is
    /// cancelled or the write fails.
    /// </summary>
    public bool ExportReport()
    {
      string                                pathName;

      pathName = CustomReport.GetPathName( true, this.ReportName + ".xml" );
      if ( pathName == null )
        return( false );
      return( this.DoTheExport( pathName ) );
    }

    /// <summary>
    /// Uses the same OpenOrCreate-then-Truncate sequence as SaveReports, but serializes only this
    /// report.
    /// </summary>
    private bool DoTheExport( string pathName )
    {
      Stream                                fileH = null;
      System.Xml.Serialization.XmlSerializer      writeSerializer;

      try
      {
        writeSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomReport));
        fileH = File.Open(pathName, FileMode.OpenOrCreate);
        fileH.Close();
        fileH.Dispose();
        fileH = File.Open(pathName, FileMode.Truncate);
        writeSerializer.Serialize(fileH, this);
        fileH.Close();
        fileH.Dispose();
      }
      catch (Exception e)
      {
        if ( fileH != null )
          fileH.Close();
        MessageBox.Show( "Error exporting report:\n" + e.Message, "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Hand );
        return( false );
      }
      return( true );
    }

    /// <summary>
    /// Shows the dialog with "*.xml" as the initial file name. Returns null on cancel or on a
    /// failed import.
    /// </summary>
    public static CustomReport ImportReport( CustomReports allReports )
    {
      string                                pathName;

      pathName = CustomReport.GetPathName( false, "*.xml" );
      if ( pathName == null )
        return( null );
      return( CustomReport.DoTheImport( allReports, pathName ) );
    }

    /// <summary>
    /// Reads one report and, on failure, shows the full exception text and returns null. Otherwise
    /// it gives the report a unique name and adds it to allReports, which re-sorts the list.
    /// </summary>
    private static CustomReport DoTheImport( CustomReports allReports, string pathName )
    {
      CustomReport                         theReport;
      string                               originalName;
      int                                  attemptCount;
      Stream                               fileH = null;

      try
      {
        System.Xml.Serialization.XmlSerializer      readSerializer;

        readSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomReport));
        fileH = File.Open(pathName, FileMode.Open);
        theReport = (CustomReport)readSerializer.Deserialize( fileH );
        fileH.Close();
        fileH.Dispose();
      }
      catch ( Exception e )
      {
        if ( fileH != null )
          fileH.Close();
        MessageBox.Show( "Import failed: " + e.ToString(), "Import failed",
            MessageBoxButtons.OK, MessageBoxIcon.Hand );
        return( null );
      }

      originalName = theReport.ReportName;
      attemptCount = 1;
      // The suffix is always built from the imported name, so it never stacks. Example: with
      // "Sales" and "Sales(1)" both present, "Sales" and "Sales(1)" are found, "Sales(2)" is not,
      // and that name is used.
      while( allReports.FindReport( originalName ) != null )
      {
        originalName = theReport.ReportName + "(" + attemptCount.ToString() + ")";
        attemptCount++;
      }
      theReport.ReportName = originalName;
      allReports.AddCustomReport( theReport );
      return( theReport );
    }

    /// <summary>
    /// Makes a deep copy by writing this report to a temp file and importing it back. Import first
    /// makes the name unique, then the rename sets newReportName without a uniqueness check.
    /// </summary>
    public CustomReport CopyReport( CustomReports allReports, string newReportName )
    {
      string                               tempFile = System.IO.Path.GetTempFileName();
      CustomReport                         theReport;

      if ( this.DoTheExport( tempFile ) == false )
        return( null );
      theReport = CustomReport.DoTheImport( allReports, tempFile );
      if ( theReport == null )
        return( null );
      allReports.RenameReport( theReport, newReportName );
      return( theReport );
    }

    /// <summary>
    /// Uses an OpenFileDialog for both saving and opening. When create is true, CheckFileExists is
    /// turned off so a new file name can be typed. Only a Cancel result yields null; any other
    /// result returns the chosen FileName.
    /// </summary>
    public static string GetPathName( bool create, string defaultFileName )
    {
      OpenFileDialog                dlog = new OpenFileDialog();
      string                        pathName;
      DialogResult                  dlogResult;

      if ( create == true )
        dlog.CheckFileExists = false;
      else
        dlog.CheckPathExists = true;
      dlog.CheckPathExists = true;
      dlog.DefaultExt = ".xml";
      dlog.DereferenceLinks = true;
      dlog.FileName = defaultFileName;
      dlog.Multiselect = false;
      dlog.Title = "Report file name";
      dlogResult = dlog.ShowDialog();
      pathName = dlog.FileName;
      dlog.Dispose();
      if ( dlogResult == DialogResult.Cancel )
        return( null );
      return( pathName );
    }
  }

  /// <summary>
  /// One report column. ColumnData holds a template with brace-delimited fields. FieldInfo is
  /// excluded from the XML, so it is null after construction or loading until assigned.
  /// </summary>
  public class CustomReportColumn
  {
    public string                      ColumnName { get; set; } = "";
    public string                      ColumnTitle { get; set; } = "";
    public int                         MaxColumnWidth { get; set; } = 1;
    public string                      ColumnData { get; set; } = "";
    [XmlIgnore]
    public List<FieldDefinition>       FieldInfo;
    
    public CustomReportColumn()
    {
    }

    public CustomReportColumn( string colName )
    {
      this.ColumnName = colName;
    }

    public override string ToString()
    {
      return( this.ColumnName );
    }
  }
 
  /// <summary>
  /// Pairs a grid column with its report column so that a list box can show the column name.
  /// ToString needs ReportColumn to be non-null.
  /// </summary>
  public class ListBoxItem
  {
    public System.Windows.Forms.DataGridViewColumn     GridColumn { get; set; }
    public CustomReportColumn                          ReportColumn { get; set; }
    public override string ToString()
    {
      return( ReportColumn.ColumnName );
    }

    public ListBoxItem( System.Windows.Forms.DataGridViewColumn gridColumn, CustomReportColumn reportColumn )
    {
      GridColumn = gridColumn;
      ReportColumn = reportColumn;
    }
  }

  /// <summary>
  /// One brace-delimited field found in a string. StartIndex is the index of '{' and EndIndex the
  /// index of '}'. FieldValue includes both braces, KeyValue is the trimmed text between them, and
  /// KeyInfo is the matched keyword.
  /// </summary>
  public class FieldDefinition
  {
    public string                      FieldValue { get; set; } = "";
    public string                      KeyValue { get; set; } = "";
    public int                         StartIndex { get; set; }
    public int                         EndIndex { get; set; }
    public KeywordInfo                 KeyInfo;
    private static char[]                   ControlChars = new char[] { '{', '}' };
    private static char                     ControlStart = '{';
    private static char                     ControlEnd = '}';

    /// <summary>
    /// Returns the parsed fields with KeyInfo set, or null with message filled in. Parsing errors
    /// come from IsStringValid; otherwise null means a field matched no recipe keyword.
    /// </summary>
    public static List<FieldDefinition> IsRecipeStringValid( string theString, out string message ) 
    {
      List<FieldDefinition>      all;

      all = FieldDefinition.IsStringValid( theString, out message );
      if ( all == null )
        return( all );

      // The joined query is run only for its side effect: SetKeyInfoValue assigns KeyInfo on the
      // objects already in all. ToList forces the lazy query to run, and its result is discarded.
      // If one key matches several keywords, the last join pair wins.
      all.Join( KeywordInfo.RecipeKeywords, fieldInfo => fieldInfo.KeyValue.ToUpper(),
        keyInfo => keyInfo.ShortName.ToUpper(),
        ( fieldInfo, keyInfo ) => new {
          fieldInfo,
          keyInfo,
        } ).Select( e => new { e, set = e.fieldInfo.SetKeyInfoValue( e.keyInfo ) } ).Select( e => e.e.fieldInfo ).ToList();
      FieldDefinition         theOne;
      // A null KeyInfo means the field's uppercased KeyValue equals no uppercased ShortName.
      theOne = all.Where( fieldInfo => fieldInfo.KeyInfo == null ).FirstOrDefault();
      if ( theOne != null )
      {
        message = "Invalid recipe keyword provided: " + theOne.FieldValue + ".";
        return( null );
      }
      return( all );
    }

    /// <summary>
    /// Same steps as IsRecipeStringValid, matched against the ingredient keyword list instead.
    /// </summary>
    public static List<FieldDefinition> IsIngredientStringValid( string theString, out string message )
    {
      List<FieldDefinition>               all;

      all = FieldDefinition.IsStringValid( theString, out message );
      if ( all == null )
        return( all );

      all.Join( KeywordInfo.IngredientKeyWords, fieldInfo => fieldInfo.KeyValue.ToUpper(),
        keyInfo => keyInfo.ShortName.ToUpper(),
        ( fieldInfo, keyInfo ) => new {
          fieldInfo,
          keyInfo,
        } ).Select( e => new { e, set = e.fieldInfo.SetKeyInfoValue( e.keyInfo ) } ).Select( e => e.e.fieldInfo ).ToList();
      FieldDefinition         theOne;
      theOne = all.Where( fieldInfo => fieldInfo.KeyInfo == null ).FirstOrDefault();
      if ( theOne != null )
      {
        message = "Invalid ingredient keyword provided: " + theOne.FieldValue + ".";
        return( null );
      }
      return( all );
    }

    /// <summary>
    /// Returns true only so the assignment can run inside a Select projection.
    /// </summary>
    private bool SetKeyInfoValue( KeywordInfo keyInfo )
    {
      this.KeyInfo = keyInfo;
      return( true );
    }

    /// <summary>
    /// Scans left to right for brace pairs. Braces cannot nest, and an empty string gives an empty
    /// list. Positions in messages are zero-based. Example: "A{ name }B{x}" gives "{ name }" at 1–8
    /// with key "name", then "{x}" at 10–12 with key "x".
    /// </summary>
    public static List<FieldDefinition> IsStringValid( string theString, out string message )
    {
      int                                      testIndex;
      List<FieldDefinition>                    fieldInfo;
      int                                      searchStart;
      int                                      valueStart;
      int                                      valueEnd;

      message = "";
      fieldInfo = new List<FieldDefinition>();
      searchStart = 0;
      do
      {
        testIndex = theString.IndexOfAny( ControlChars, searchStart );
        if ( testIndex < 0 )
          break;
        // A '}' found before any '{' in the unscanned part is an unmatched closing brace.
        if ( theString[testIndex] != ControlStart )
        {
          message = "Closing brace found with no preceding opening brace at position " + testIndex.ToString();
          return( null );
        }
        // An opening brace as the last character has nothing after it to close it, so it is
        // reported at once.
        if ( ( testIndex + 1 ) == theString.Length )
        {
          message = "No closing brace found for the opening brace at position " + testIndex.ToString();
          return( null );
        }
        valueStart = testIndex;
        valueEnd = theString.IndexOfAny( ControlChars, testIndex + 1 );
        if ( valueEnd < 0 )
        {
          message = "No closing brace found for the opening brace at position " + testIndex.ToString();
          return( null );
        }
        // The next control character is another '{', so the first brace is treated as unclosed.
        if ( theString[valueEnd] != ControlEnd )
        {
          message = "No closing brace found for the opening brace at position " + testIndex.ToString();
          return( null );
        }
        FieldDefinition                     newDef = new FieldDefinition();
        newDef.StartIndex = valueStart;
        newDef.EndIndex = valueEnd;
        newDef.FieldValue = theString.Substring( valueStart, valueEnd - valueStart + 1 );
        // For "{}" this gives an empty KeyValue, which the parser accepts.
        newDef.KeyValue = theString.Substring( valueStart + 1, valueEnd - valueStart - 1 ).Trim();
        fieldInfo.Add( newDef );
        // Scanning resumes after the closing brace. The loop ends once that index reaches the end
        // of the string.
        searchStart = valueEnd + 1;
      } while ( searchStart < theString.Length );
      return( fieldInfo );
    }
  }
}

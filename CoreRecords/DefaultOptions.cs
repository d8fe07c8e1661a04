using System;
using System.IO;
using System.Xml.Serialization;
using CustomReportGenerator;

namespace CoreRecords
{
  /// <summary>
  /// The options that the calculator writes into the program's data folder, the folder that holds
  /// the custom reports. Nothing here writes them.
  /// </summary>
  public class DefaultOptions
  {
    public const string                OptionsFileName = @"\DefaultOptions.xml";
    public static DefaultOptions       CurrentOptions = null;
    public string                      LastOpenedFile { get; set; } = "";
    public string                      DefaultDirectoryName { get; set; } = "";

    /// <summary>
    /// Never returns null: a missing or unreadable options file gives empty options. The result
    /// is also kept in CurrentOptions.
    /// </summary>
    public static DefaultOptions LoadDefaults()
    {
      string                                     pathName;

      // GetPathName detects portable mode, which GetAppDataPath then follows.
      CustomReports.GetPathName();
      pathName = CustomReports.GetAppDataPath() + OptionsFileName;
      try
      {
        XmlSerializer readSerializer = new XmlSerializer(typeof(DefaultOptions));
        using ( Stream fileH = File.Open(pathName, FileMode.Open) )
          CurrentOptions = (DefaultOptions)readSerializer.Deserialize( fileH );
      }
      catch
      {
        CurrentOptions = new DefaultOptions();
      }
      return( CurrentOptions );
    }
  }
}

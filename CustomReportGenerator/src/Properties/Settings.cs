using System.Configuration;

namespace CustomReportGenerator.Properties
{
  /// <summary>
  /// The report part's user settings: the remembered window layouts.
  /// </summary>
  internal sealed class Settings : ApplicationSettingsBase
  {
    private static Settings            defaultInstance = (Settings)ApplicationSettingsBase.Synchronized( new Settings() );

    public static Settings Default
    {
      get { return( defaultInstance ); }
    }

    /// <summary>
    /// Null until the first layout is remembered.
    /// </summary>
    [UserScopedSetting]
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public MyFormSettings AllWindowSettings
    {
      get { return( (MyFormSettings)this["AllWindowSettings"] ); }
      set { this["AllWindowSettings"] = value; }
    }
  }
}

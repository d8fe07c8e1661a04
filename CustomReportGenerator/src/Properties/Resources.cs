using System.Resources;

namespace CustomReportGenerator.Properties
{
  /// <summary>
  /// The report part's resources, from Resources.resx.
  /// </summary>
  internal class Resources
  {
    private static ResourceManager     resourceMan = new ResourceManager( "CustomReportGenerator.Properties.Resources", typeof(Resources).Assembly );

    /// <summary>
    /// The bundled sample report file, CustomReportsSamples.xml, that seeds a missing report file.
    /// </summary>
    internal static byte[] CustomReportsSamples
    {
      get { return( (byte[])resourceMan.GetObject( "CustomReportsSamples" ) ); }
    }
  }
}

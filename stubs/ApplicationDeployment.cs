// STAND-IN for ClickOnce (System.Deployment.Application), which Mono does not have: only the members
// that CoreRecords.ClickOnceInstaller calls. The program counts as ClickOnce-installed only when the
// environment variable CLICKONCE_PUBLISH_FOLDER names a folder that holds the published version of
// the program's files. A published file that the program's folder lacks, or holds another copy of,
// is an update; installing copies those files into the program's folder, and they take effect when
// the program is started again. This stand-in publishes no minimum required version.
using System;
using System.IO;
using System.Linq;

namespace System.Deployment.Application
{
  public class ApplicationDeployment
  {
    public const string                PublishFolderVariable = "CLICKONCE_PUBLISH_FOLDER";
    private string                     PublishFolder;

    public static bool IsNetworkDeployed
    {
      get { return( String.IsNullOrEmpty( Environment.GetEnvironmentVariable( PublishFolderVariable ) ) == false ); }
    }

    public static ApplicationDeployment CurrentDeployment
    {
      get
      {
        if ( IsNetworkDeployed == false )
          throw new InvalidDeploymentException( "Application identity is not set: the program is not ClickOnce-installed." );
        return( new ApplicationDeployment() { PublishFolder = Environment.GetEnvironmentVariable( PublishFolderVariable ) } );
      }
    }

    public UpdateCheckInfo CheckForDetailedUpdate()
    {
      return( new UpdateCheckInfo() { UpdateAvailable = this.ChangedFiles().Length > 0 } );
    }

    public bool Update()
    {
      foreach ( string published in this.ChangedFiles() )
      {
        string installed = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName( published ) );
        try
        {
          // The old file is removed first, so a running program keeps the copy it has open.
          File.Delete( installed );
          File.Copy( published, installed );
        }
        catch ( Exception e )
        {
          throw new DeploymentDownloadException( "Could not install " + installed + ": " + e.Message );
        }
      }
      return( true );
    }

    private string[] ChangedFiles()
    {
      if ( Directory.Exists( this.PublishFolder ) == false )
        throw new DeploymentDownloadException( "The publish folder " + this.PublishFolder + " cannot be reached." );
      return( Directory.GetFiles( this.PublishFolder ).Where( published =>
      {
        string installed = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName( published ) );
        return( File.Exists( installed ) == false || File.ReadAllBytes( installed ).SequenceEqual( File.ReadAllBytes( published ) ) == false );
      } ).ToArray() );
    }
  }

  public class UpdateCheckInfo
  {
    public bool                        UpdateAvailable { get; internal set; }
    public bool                        IsUpdateRequired { get; internal set; }
  }

  public class DeploymentDownloadException : Exception
  {
    public DeploymentDownloadException( string message ) : base( message ) { }
  }

  public class InvalidDeploymentException : Exception
  {
    public InvalidDeploymentException( string message ) : base( message ) { }
  }
}

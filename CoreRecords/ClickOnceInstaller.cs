/*
 * Wraps the ClickOnce update check and the update install so that each gives back a
 * ClickOnceResults value instead of throwing. Both public methods pass their work to RunStep as a
 * lambda. RunStep clears the message, runs the step, and turns each of the three caught exception
 * types into the result of the same name, with the exception's text in message. Any other
 * exception still reaches the caller.
 */
using System;
using System.Deployment.Application;

namespace CoreRecords
{
  /// <summary>
  /// Checks for and installs ClickOnce updates. The errors that ClickOnce documents for these
  /// calls come back as results, with their message.
  /// </summary>
  public class ClickOnceInstaller
  {
    /// <summary>
    /// The first four values report update state; the last three name the exception that RunStep
    /// caught.
    /// </summary>
    public enum ClickOnceResults
    {
      NoUpdatesAvailable,
      UpdatesAvailable,
      RequiredUpdateAvailable,
      UpdatesInstalled,
      DeploymentDownloadException,
      InvalidDeploymentException,
      InvalidOperationException
    };

    public static bool AreWeClickOnceInstalled()
    {
      return( ApplicationDeployment.IsNetworkDeployed );
    }

    public ClickOnceResults CheckForUpdates( out string message )
    {
      return( ClickOnceInstaller.RunStep( () =>
      {
        UpdateCheckInfo info = ApplicationDeployment.CurrentDeployment.CheckForDetailedUpdate();
        if ( info.UpdateAvailable == false )
          return( ClickOnceResults.NoUpdatesAvailable );
        if ( info.IsUpdateRequired == true )
          return( ClickOnceResults.RequiredUpdateAvailable );
        return( ClickOnceResults.UpdatesAvailable );
      }, out message ) );
    }

    public ClickOnceResults InstallTheUpdates( out string message )
    {
      return( ClickOnceInstaller.RunStep( () =>
      {
        ApplicationDeployment.CurrentDeployment.Update();
        return( ClickOnceResults.UpdatesInstalled );
      }, out message ) );
    }

    private static ClickOnceResults RunStep( Func<ClickOnceResults> step, out string message )
    {
      // Assigned before the step runs, so a step that succeeds returns with message empty.
      message = "";
      try
      {
        return( step() );
      }
      catch ( DeploymentDownloadException e )
      {
        message = e.Message;
        return( ClickOnceResults.DeploymentDownloadException );
      }
      catch ( InvalidDeploymentException e )
      {
        message = e.Message;
        return( ClickOnceResults.InvalidDeploymentException );
      }
      catch ( InvalidOperationException e )
      {
        message = e.Message;
        return( ClickOnceResults.InvalidOperationException );
      }
    }
  }
}

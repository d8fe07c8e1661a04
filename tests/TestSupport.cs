using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Base of every test class: the per-user folders (reports, options, settings) point into a
  /// temporary folder of this run, and each test gets a folder of its own for its files.
  /// </summary>
  public abstract class TestBase : IDisposable
  {
    protected static readonly string Home = Path.Combine( Path.GetTempPath(), "juicetests-" + Guid.NewGuid().ToString( "N" ) );
    protected readonly string Dir = Path.Combine( Home, Guid.NewGuid().ToString( "N" ) );

    static TestBase()
    {
      Environment.SetEnvironmentVariable( "XDG_CONFIG_HOME", Path.Combine( Home, "config" ) );
      Environment.SetEnvironmentVariable( "XDG_DATA_HOME", Path.Combine( Home, "data" ) );
    }

    protected TestBase()
    {
      Directory.CreateDirectory( this.Dir );
      Thread.CurrentThread.CurrentCulture = new CultureInfo( "en-US" );
    }

    public virtual void Dispose()
    {
      foreach ( Form form in Application.OpenForms.Cast<Form>().ToList() )
        form.Dispose();
      Directory.Delete( this.Dir, true );
    }
  }

  public static class Ui
  {
    /// <summary>
    /// Runs the action while answering, in order, the modal dialogs it opens; returns each
    /// dialog's title and message. A dialog beyond the answers is closed and listed too.
    /// </summary>
    public static List<string> Answer( Action action, params Action<Form>[] answers )
    {
      List<string> seen = new List<string>();
      Queue<Action<Form>> queue = new Queue<Action<Form>>( answers );
      HashSet<Form> known = new HashSet<Form>( Application.OpenForms.Cast<Form>() );

      using ( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 } )
      {
        timer.Tick += ( sender, e ) =>
        {
          Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault( form => form.Modal && form.Visible && !known.Contains( form ) );
          if ( dialog == null )
            return;
          known.Add( dialog );
          FieldInfo text = dialog.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic );
          seen.Add( dialog.Text + ( text == null ? "" : ": " + text.GetValue( dialog ) ) + ( queue.Count == 0 ? " (unexpected)" : "" ) );
          // The answer runs from the dialog's own loop, so that it may open a dialog in turn.
          Action<Form> answer = queue.Count == 0 ? ( form => form.Close() ) : queue.Dequeue();
          dialog.BeginInvoke( new Action( () => answer( dialog ) ) );
        };
        timer.Start();
        action();
      }
      Assert.Empty( queue );
      return seen;
    }

    public static Action<Form> Click( string buttonText )
    {
      return form => Controls( form ).OfType<Button>().First( button => button.Text.Replace( "&", "" ) == buttonText ).PerformClick();
    }

    /// <summary>
    /// Types the path into a file dialog's name box and confirms it.
    /// </summary>
    public static Action<Form> ChooseFile( string path )
    {
      return form =>
      {
        Controls( form ).OfType<ComboBox>().First( box => box.DropDownStyle == ComboBoxStyle.DropDown ).Text = path;
        Controls( form ).OfType<Button>().First( button => button.Text == "Open" || button.Text == "Save" ).PerformClick();
      };
    }

    public static IEnumerable<Control> Controls( Control parent )
    {
      return parent.Controls.Cast<Control>().SelectMany( child => new[] { child }.Concat( Controls( child ) ) );
    }

    public static T Get<T>( object target, string fieldName )
    {
      return (T)target.GetType().GetField( fieldName, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( target );
    }

    /// <summary>
    /// Calls a private event handler the way its control would.
    /// </summary>
    public static void Call( object target, string handlerName, object sender = null, object e = null )
    {
      target.GetType().GetMethod( handlerName, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( target, new[] { sender ?? target, e ?? EventArgs.Empty } );
    }

    public static void Set( object target, string fieldName, object value )
    {
      target.GetType().GetField( fieldName, BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( target, value );
    }

    /// <summary>
    /// Keeps the forms running until the condition holds or the time is up.
    /// </summary>
    public static bool Pump( Func<bool> done, int milliseconds = 10000 )
    {
      Stopwatch clock = Stopwatch.StartNew();
      while ( !done() && clock.ElapsedMilliseconds < milliseconds )
      {
        Application.DoEvents();
        Thread.Sleep( 20 );
      }
      return( done() );
    }

    /// <summary>
    /// Runs xdotool steps on another thread, as a user's mouse and keys, while the forms run.
    /// </summary>
    public static void Xdo( params string[] steps )
    {
      bool finished = false;
      Thread user = new Thread( () =>
      {
        foreach ( string step in steps )
        {
          if ( step.StartsWith( "sleep " ) )
            Thread.Sleep( int.Parse( step.Substring( 6 ) ) );
          else
            Process.Start( new ProcessStartInfo( "xdotool", step ) { UseShellExecute = false } ).WaitForExit();
        }
        finished = true;
      } );
      user.Start();
      Assert.True( Pump( () => finished, 30000 ) );
      Pump( () => false, 300 );
    }

    public static string At( Control control, int x, int y )
    {
      Point point = control.PointToScreen( new Point( x, y ) );
      return( "mousemove " + point.X + " " + point.Y );
    }
  }
}

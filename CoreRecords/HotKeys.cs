using System;
using System.Linq;
using System.Windows.Forms;

namespace CoreRecords
{
  public static class HotKeyDefinitions
  {
    /// <summary>
    /// Each value is the key combination that calls the function.
    /// </summary>
    public enum KeyFunctions { ControlS = Keys.Control | Keys.S, Escape = Keys.Escape };

    public enum WindowTypes { ControlSpace };
  }

  /// <summary>
  /// One hot key and the handler it calls.
  /// </summary>
  public class HotKeyFunctionEntry
  {
    public delegate void HotKeyEventHandler( object sender, EventArgs e );

    public HotKeyDefinitions.KeyFunctions      KeyFunction { get; set; }
    public HotKeyEventHandler                  Handler { get; set; }

    public HotKeyFunctionEntry( HotKeyDefinitions.KeyFunctions keyFunction, HotKeyEventHandler handler )
    {
      this.KeyFunction = keyFunction;
      this.Handler = handler;
    }
  }

  /// <summary>
  /// Calls an entry's handler when its keys are pressed anywhere in the form. The options (which
  /// may be null) and the window type are not used here.
  /// </summary>
  public class HotKeyMonitor
  {
    private HotKeyFunctionEntry[]              HotKeys;

    public HotKeyMonitor( Form theForm, DefaultOptions options, HotKeyDefinitions.WindowTypes windowType, HotKeyFunctionEntry[] hotKeys )
    {
      this.HotKeys = hotKeys;
      // Key preview lets the form see the keys before the focused control does.
      theForm.KeyPreview = true;
      theForm.KeyDown += this.Form_KeyDown;
    }

    private void Form_KeyDown( object sender, KeyEventArgs e )
    {
      HotKeyFunctionEntry          theEntry;

      theEntry = this.HotKeys.FirstOrDefault( entry => (Keys)entry.KeyFunction == e.KeyData );
      if ( theEntry == null )
        return;
      e.Handled = true;
      e.SuppressKeyPress = true;
      theEntry.Handler( sender, e );
    }
  }
}

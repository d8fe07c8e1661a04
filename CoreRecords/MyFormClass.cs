using System;
using System.ComponentModel;
using System.Windows.Forms;
using CustomReportGenerator;

namespace CoreRecords
{
  /// <summary>
  /// Base form that, with SaveRestoreLocation set, reopens where it was last closed.
  /// </summary>
  public class MyFormClass : Form
  {
    [DefaultValue(false)]
    public bool                        SaveRestoreLocation { get; set; }

    protected override void OnLoad( EventArgs e )
    {
      if ( this.SaveRestoreLocation == true )
        MyFormSettings.RestoreWindowLocationAndSize( this );
      base.OnLoad( e );
    }

    protected override void OnFormClosing( FormClosingEventArgs e )
    {
      base.OnFormClosing( e );
      // A close that a handler cancelled leaves the form where it is, so nothing is saved.
      if ( this.SaveRestoreLocation == true && e.Cancel == false )
        MyFormSettings.SaveWindowLocationAndSize( this );
    }
  }
}

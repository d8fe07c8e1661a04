/*
 * Modal dialog that collects a unique name and a type for a new custom report. The constructor
 * keeps the caller's report collection, which the Create handler checks for a name clash before it
 * fills the public result fields and closes with OK. Escape and Ctrl+S reach the same Cancel and
 * Create handlers through a hot key table wired at Load.
 */
using System;
using System.Windows.Forms;
using CoreRecords;

namespace CustomReportGenerator
{
  /// <summary>
  /// Modal dialog that asks for a new report's name and type. Callers should read NewReportName and
  /// NewReportType only after it returns DialogResult.OK.
  /// </summary>
  public class GetCustomReportNameForm : MyFormClass
  {
    /// <summary>
    /// Only read here, by the duplicate-name check; this dialog never adds a report to it.
    /// </summary>
    private CustomReports             OurReports;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxReportName;
    private System.Windows.Forms.RadioButton radioButtonRecipe;
    private System.Windows.Forms.RadioButton radioButtonIngredient;
    private System.Windows.Forms.Button buttonCreate;
    private System.Windows.Forms.Button buttonCancel;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Stays null until Create succeeds. NewReportType likewise keeps its default, Recipe, until
    /// then.
    /// </summary>
    public string NewReportName;
    public CustomReport.ReportTypeValue NewReportType;

    public GetCustomReportNameForm( CustomReports ourReports )
    {
      this.OurReports = ourReports;
      InitializeComponent();
    }

    /// <summary>
    /// Create stays disabled while the name is empty or only spaces. The designer also starts it
    /// disabled, which matches the empty box.
    /// </summary>
    private void textBoxReportName_TextChanged(object sender, System.EventArgs e)
    {
      if (textBoxReportName.Text.Trim() == "" )
        this.buttonCreate.Enabled = false;
      else
        this.buttonCreate.Enabled = true;
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Set here because the Escape hot key calls this handler directly, with no button click to
      // supply the result.
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void buttonCreate_Click(object sender, System.EventArgs e)
    {
      // The Ctrl+S hot key calls this too, so a disabled Create (no name yet) does nothing.
      if ( this.buttonCreate.Enabled == false )
        return;
      // The lookup ignores case, so "Soup" clashes with "SOUP". On a clash the dialog stays open
      // so the name can be edited.
      if (OurReports.FindReport(textBoxReportName.Text.Trim() ) == null )
      {
        // The trimmed text is stored, so "  Soup " becomes "Soup", the same string the lookup
        // checked.
        this.NewReportName = textBoxReportName.Text.Trim();
        // Recipe is checked by default, so anything but an explicit Ingredient choice yields a
        // Recipe report.
        if ( this.radioButtonIngredient.Checked == true )
          this.NewReportType = CustomReport.ReportTypeValue.Ingredient;
        else
          this.NewReportType = CustomReport.ReportTypeValue.Recipe;
        // This is the only path that returns OK.
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      else
        MessageBox.Show("Report with the same name already exists.", "Duplicate name", 
            MessageBoxButtons.OK, MessageBoxIcon.Hand );
      return;
    }

    private void GetCustomReportNameForm_Load(object sender, System.EventArgs e)
    {
      // Ctrl+S and Escape call the same handlers as the Create and Cancel buttons.
      HotKeyFunctionEntry[] hotKeys = new HotKeyFunctionEntry[] {
        new HotKeyFunctionEntry( HotKeyDefinitions.KeyFunctions.ControlS, new HotKeyFunctionEntry.HotKeyEventHandler(this.buttonCreate_Click)),
        new HotKeyFunctionEntry( HotKeyDefinitions.KeyFunctions.Escape, new HotKeyFunctionEntry.HotKeyEventHandler(this.buttonCancel_Click)) };
      // The monitor gets this form, the current options and the hot key table. No reference to it
      // is kept here.
      new HotKeyMonitor(this, DefaultOptions.CurrentOptions, HotKeyDefinitions.WindowTypes.ControlSpace, hotKeys);
    }

    #region Windows Form Designer generated code
    protected override void Dispose( bool disposing )
    {
      // InitializeComponent never assigns components, so it stays null here and the check avoids a
      // null dereference.
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetCustomReportNameForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxReportName = new System.Windows.Forms.TextBox();
            this.radioButtonRecipe = new System.Windows.Forms.RadioButton();
            this.radioButtonIngredient = new System.Windows.Forms.RadioButton();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report name";
            // 
            // textBoxReportName
            // 
            this.textBoxReportName.Location = new System.Drawing.Point(115, 30);
            this.textBoxReportName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxReportName.Name = "textBoxReportName";
            this.textBoxReportName.Size = new System.Drawing.Size(208, 22);
            this.textBoxReportName.TabIndex = 1;
            this.textBoxReportName.TextChanged += new System.EventHandler(this.textBoxReportName_TextChanged);
            // 
            // radioButtonRecipe
            // 
            this.radioButtonRecipe.AutoSize = true;
            this.radioButtonRecipe.Checked = true;
            this.radioButtonRecipe.Location = new System.Drawing.Point(20, 62);
            this.radioButtonRecipe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonRecipe.Name = "radioButtonRecipe";
            this.radioButtonRecipe.Size = new System.Drawing.Size(115, 21);
            this.radioButtonRecipe.TabIndex = 2;
            this.radioButtonRecipe.TabStop = true;
            this.radioButtonRecipe.Text = "Recipe report";
            this.radioButtonRecipe.UseVisualStyleBackColor = true;
            // 
            // radioButtonIngredient
            // 
            this.radioButtonIngredient.AutoSize = true;
            this.radioButtonIngredient.Location = new System.Drawing.Point(20, 90);
            this.radioButtonIngredient.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonIngredient.Name = "radioButtonIngredient";
            this.radioButtonIngredient.Size = new System.Drawing.Size(134, 21);
            this.radioButtonIngredient.TabIndex = 3;
            this.radioButtonIngredient.Text = "Ingredient report";
            this.radioButtonIngredient.UseVisualStyleBackColor = true;
            // 
            // buttonCreate
            // 
            this.buttonCreate.Enabled = false;
            this.buttonCreate.Location = new System.Drawing.Point(65, 139);
            this.buttonCreate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(100, 31);
            this.buttonCreate.TabIndex = 4;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(189, 139);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 31);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // GetCustomReportNameForm
            // 
            this.AcceptButton = this.buttonCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(355, 220);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.radioButtonIngredient);
            this.Controls.Add(this.radioButtonRecipe);
            this.Controls.Add(this.textBoxReportName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetCustomReportNameForm";
            this.SaveRestoreLocation = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New custom report";
            this.Load += new System.EventHandler(this.GetCustomReportNameForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    #endregion
  }
}

namespace FileMaintenance
	{
	partial class MainForm
		{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.splitContainerFiles = new System.Windows.Forms.SplitContainer();
			this.splitContainerFile1 = new System.Windows.Forms.SplitContainer();
			this.splitContainerFile1RecipeIngredient = new System.Windows.Forms.SplitContainer();
			this.listBoxFile1Recipes = new FileMaintenance.RecipeListboxControl();
			this.listBoxFile1Ingredients = new System.Windows.Forms.ListBox();
			this.buttonFile1Save = new System.Windows.Forms.Button();
			this.buttonNewFile1 = new System.Windows.Forms.Button();
			this.buttonEditIngredient1 = new System.Windows.Forms.Button();
			this.buttonEditRecipe1 = new System.Windows.Forms.Button();
			this.labelFile1 = new System.Windows.Forms.Label();
			this.labelx1 = new System.Windows.Forms.Label();
			this.buttonFile1SaveAs = new System.Windows.Forms.Button();
			this.buttonFile1Open = new System.Windows.Forms.Button();
			this.splitContainerFile2 = new System.Windows.Forms.SplitContainer();
			this.splitContainerFile2RecipeIngredient = new System.Windows.Forms.SplitContainer();
			this.listBoxFile2Recipes = new FileMaintenance.RecipeListboxControl();
			this.listBoxFile2Ingredients = new System.Windows.Forms.ListBox();
			this.buttonFile2Save = new System.Windows.Forms.Button();
			this.buttonNewFile2 = new System.Windows.Forms.Button();
			this.buttonEditIngredient2 = new System.Windows.Forms.Button();
			this.buttonEditRecipe2 = new System.Windows.Forms.Button();
			this.labelFile2 = new System.Windows.Forms.Label();
			this.labelx2 = new System.Windows.Forms.Label();
			this.buttonFile2SaveAs = new System.Windows.Forms.Button();
			this.buttonFile2Open = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuMove = new System.Windows.Forms.MenuItem();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.displayHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewReadMeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.googleDriveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dropBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFiles)).BeginInit();
			this.splitContainerFiles.Panel1.SuspendLayout();
			this.splitContainerFiles.Panel2.SuspendLayout();
			this.splitContainerFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile1)).BeginInit();
			this.splitContainerFile1.Panel1.SuspendLayout();
			this.splitContainerFile1.Panel2.SuspendLayout();
			this.splitContainerFile1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile1RecipeIngredient)).BeginInit();
			this.splitContainerFile1RecipeIngredient.Panel1.SuspendLayout();
			this.splitContainerFile1RecipeIngredient.Panel2.SuspendLayout();
			this.splitContainerFile1RecipeIngredient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile2)).BeginInit();
			this.splitContainerFile2.Panel1.SuspendLayout();
			this.splitContainerFile2.Panel2.SuspendLayout();
			this.splitContainerFile2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile2RecipeIngredient)).BeginInit();
			this.splitContainerFile2RecipeIngredient.Panel1.SuspendLayout();
			this.splitContainerFile2RecipeIngredient.Panel2.SuspendLayout();
			this.splitContainerFile2RecipeIngredient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerFiles
			// 
			this.splitContainerFiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerFiles.Location = new System.Drawing.Point(0, 24);
			this.splitContainerFiles.Name = "splitContainerFiles";
			this.splitContainerFiles.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerFiles.Panel1
			// 
			this.splitContainerFiles.Panel1.Controls.Add(this.splitContainerFile1);
			// 
			// splitContainerFiles.Panel2
			// 
			this.splitContainerFiles.Panel2.Controls.Add(this.splitContainerFile2);
			this.splitContainerFiles.Size = new System.Drawing.Size(986, 550);
			this.splitContainerFiles.SplitterDistance = 275;
			this.splitContainerFiles.TabIndex = 0;
			// 
			// splitContainerFile1
			// 
			this.splitContainerFile1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerFile1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerFile1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerFile1.IsSplitterFixed = true;
			this.splitContainerFile1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerFile1.Name = "splitContainerFile1";
			// 
			// splitContainerFile1.Panel1
			// 
			this.splitContainerFile1.Panel1.Controls.Add(this.splitContainerFile1RecipeIngredient);
			this.splitContainerFile1.Panel1MinSize = 375;
			// 
			// splitContainerFile1.Panel2
			// 
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonFile1Save);
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonNewFile1);
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonEditIngredient1);
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonEditRecipe1);
			this.splitContainerFile1.Panel2.Controls.Add(this.labelFile1);
			this.splitContainerFile1.Panel2.Controls.Add(this.labelx1);
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonFile1SaveAs);
			this.splitContainerFile1.Panel2.Controls.Add(this.buttonFile1Open);
			this.splitContainerFile1.Panel2MinSize = 144;
			this.splitContainerFile1.Size = new System.Drawing.Size(986, 275);
			this.splitContainerFile1.SplitterDistance = 807;
			this.splitContainerFile1.TabIndex = 0;
			// 
			// splitContainerFile1RecipeIngredient
			// 
			this.splitContainerFile1RecipeIngredient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerFile1RecipeIngredient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerFile1RecipeIngredient.Location = new System.Drawing.Point(0, 0);
			this.splitContainerFile1RecipeIngredient.Name = "splitContainerFile1RecipeIngredient";
			// 
			// splitContainerFile1RecipeIngredient.Panel1
			// 
			this.splitContainerFile1RecipeIngredient.Panel1.Controls.Add(this.listBoxFile1Recipes);
			this.splitContainerFile1RecipeIngredient.Panel1MinSize = 175;
			// 
			// splitContainerFile1RecipeIngredient.Panel2
			// 
			this.splitContainerFile1RecipeIngredient.Panel2.Controls.Add(this.listBoxFile1Ingredients);
			this.splitContainerFile1RecipeIngredient.Panel2MinSize = 175;
			this.splitContainerFile1RecipeIngredient.Size = new System.Drawing.Size(807, 275);
			this.splitContainerFile1RecipeIngredient.SplitterDistance = 267;
			this.splitContainerFile1RecipeIngredient.TabIndex = 0;
			this.splitContainerFile1RecipeIngredient.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerFile1RecipeIngredient_SplitterMoved);
			// 
			// listBoxFile1Recipes
			// 
			this.listBoxFile1Recipes.AllowDrop = true;
			this.listBoxFile1Recipes.BackColor = System.Drawing.SystemColors.Window;
			this.listBoxFile1Recipes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxFile1Recipes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxFile1Recipes.FormattingEnabled = true;
			this.listBoxFile1Recipes.IntegralHeight = false;
			this.listBoxFile1Recipes.Location = new System.Drawing.Point(0, 0);
			this.listBoxFile1Recipes.Name = "listBoxFile1Recipes";
			this.listBoxFile1Recipes.Size = new System.Drawing.Size(263, 271);
			this.listBoxFile1Recipes.TabIndex = 0;
			this.listBoxFile1Recipes.SelectedIndexChanged += new System.EventHandler(this.listBoxFile1Recipes_SelectedIndexChanged);
			this.listBoxFile1Recipes.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBox_DragDropEvent);
			this.listBoxFile1Recipes.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox_DragEnterEvent);
			this.listBoxFile1Recipes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDownEvent);
			// 
			// listBoxFile1Ingredients
			// 
			this.listBoxFile1Ingredients.AllowDrop = true;
			this.listBoxFile1Ingredients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxFile1Ingredients.FormattingEnabled = true;
			this.listBoxFile1Ingredients.IntegralHeight = false;
			this.listBoxFile1Ingredients.Location = new System.Drawing.Point(0, 0);
			this.listBoxFile1Ingredients.Name = "listBoxFile1Ingredients";
			this.listBoxFile1Ingredients.Size = new System.Drawing.Size(532, 271);
			this.listBoxFile1Ingredients.TabIndex = 0;
			this.listBoxFile1Ingredients.SelectedIndexChanged += new System.EventHandler(this.listBoxFile1Ingredients_SelectedIndexChanged);
			this.listBoxFile1Ingredients.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBox_DragDropEvent);
			this.listBoxFile1Ingredients.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox_DragEnterEvent);
			this.listBoxFile1Ingredients.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDownEvent);
			// 
			// buttonFile1Save
			// 
			this.buttonFile1Save.Enabled = false;
			this.buttonFile1Save.Location = new System.Drawing.Point(20, 118);
			this.buttonFile1Save.Name = "buttonFile1Save";
			this.buttonFile1Save.Size = new System.Drawing.Size(87, 23);
			this.buttonFile1Save.TabIndex = 7;
			this.buttonFile1Save.Text = "Save";
			this.buttonFile1Save.UseVisualStyleBackColor = true;
			this.buttonFile1Save.Click += new System.EventHandler(this.buttonFile1Save_Click);
			// 
			// buttonNewFile1
			// 
			this.buttonNewFile1.Location = new System.Drawing.Point(20, 176);
			this.buttonNewFile1.Name = "buttonNewFile1";
			this.buttonNewFile1.Size = new System.Drawing.Size(87, 23);
			this.buttonNewFile1.TabIndex = 6;
			this.buttonNewFile1.Text = "New file";
			this.buttonNewFile1.UseVisualStyleBackColor = true;
			this.buttonNewFile1.Click += new System.EventHandler(this.buttonNewFile1_Click);
			// 
			// buttonEditIngredient1
			// 
			this.buttonEditIngredient1.Enabled = false;
			this.buttonEditIngredient1.Location = new System.Drawing.Point(20, 234);
			this.buttonEditIngredient1.Name = "buttonEditIngredient1";
			this.buttonEditIngredient1.Size = new System.Drawing.Size(87, 23);
			this.buttonEditIngredient1.TabIndex = 5;
			this.buttonEditIngredient1.Text = "Edit Ingredient";
			this.buttonEditIngredient1.UseVisualStyleBackColor = true;
			this.buttonEditIngredient1.Click += new System.EventHandler(this.buttonEditIngredient1_Click);
			// 
			// buttonEditRecipe1
			// 
			this.buttonEditRecipe1.Enabled = false;
			this.buttonEditRecipe1.Location = new System.Drawing.Point(20, 205);
			this.buttonEditRecipe1.Name = "buttonEditRecipe1";
			this.buttonEditRecipe1.Size = new System.Drawing.Size(87, 23);
			this.buttonEditRecipe1.TabIndex = 4;
			this.buttonEditRecipe1.Text = "Edit Recipe";
			this.buttonEditRecipe1.UseVisualStyleBackColor = true;
			this.buttonEditRecipe1.Click += new System.EventHandler(this.buttonEditRecipe1_Click);
			// 
			// labelFile1
			// 
			this.labelFile1.Location = new System.Drawing.Point(4, 50);
			this.labelFile1.Name = "labelFile1";
			this.labelFile1.Size = new System.Drawing.Size(118, 23);
			this.labelFile1.TabIndex = 1;
			this.labelFile1.Text = "label3";
			this.labelFile1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFile1.TextChanged += new System.EventHandler(this.labelFile1_TextChanged);
			// 
			// labelx1
			// 
			this.labelx1.AutoSize = true;
			this.labelx1.Location = new System.Drawing.Point(46, 28);
			this.labelx1.Name = "labelx1";
			this.labelx1.Size = new System.Drawing.Size(32, 13);
			this.labelx1.TabIndex = 0;
			this.labelx1.Text = "File 1";
			// 
			// buttonFile1SaveAs
			// 
			this.buttonFile1SaveAs.Location = new System.Drawing.Point(20, 147);
			this.buttonFile1SaveAs.Name = "buttonFile1SaveAs";
			this.buttonFile1SaveAs.Size = new System.Drawing.Size(87, 23);
			this.buttonFile1SaveAs.TabIndex = 3;
			this.buttonFile1SaveAs.Text = "Save As";
			this.buttonFile1SaveAs.UseVisualStyleBackColor = true;
			this.buttonFile1SaveAs.Click += new System.EventHandler(this.buttonFile1SaveAs_Click);
			// 
			// buttonFile1Open
			// 
			this.buttonFile1Open.Location = new System.Drawing.Point(20, 89);
			this.buttonFile1Open.Name = "buttonFile1Open";
			this.buttonFile1Open.Size = new System.Drawing.Size(87, 23);
			this.buttonFile1Open.TabIndex = 2;
			this.buttonFile1Open.Text = "Open";
			this.buttonFile1Open.UseVisualStyleBackColor = true;
			this.buttonFile1Open.Click += new System.EventHandler(this.buttonFile1Open_Click);
			// 
			// splitContainerFile2
			// 
			this.splitContainerFile2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerFile2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerFile2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerFile2.IsSplitterFixed = true;
			this.splitContainerFile2.Location = new System.Drawing.Point(0, 0);
			this.splitContainerFile2.Name = "splitContainerFile2";
			// 
			// splitContainerFile2.Panel1
			// 
			this.splitContainerFile2.Panel1.Controls.Add(this.splitContainerFile2RecipeIngredient);
			this.splitContainerFile2.Panel1MinSize = 375;
			// 
			// splitContainerFile2.Panel2
			// 
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonFile2Save);
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonNewFile2);
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonEditIngredient2);
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonEditRecipe2);
			this.splitContainerFile2.Panel2.Controls.Add(this.labelFile2);
			this.splitContainerFile2.Panel2.Controls.Add(this.labelx2);
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonFile2SaveAs);
			this.splitContainerFile2.Panel2.Controls.Add(this.buttonFile2Open);
			this.splitContainerFile2.Panel2MinSize = 144;
			this.splitContainerFile2.Size = new System.Drawing.Size(986, 271);
			this.splitContainerFile2.SplitterDistance = 807;
			this.splitContainerFile2.TabIndex = 0;
			// 
			// splitContainerFile2RecipeIngredient
			// 
			this.splitContainerFile2RecipeIngredient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerFile2RecipeIngredient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerFile2RecipeIngredient.Location = new System.Drawing.Point(0, 0);
			this.splitContainerFile2RecipeIngredient.Name = "splitContainerFile2RecipeIngredient";
			// 
			// splitContainerFile2RecipeIngredient.Panel1
			// 
			this.splitContainerFile2RecipeIngredient.Panel1.Controls.Add(this.listBoxFile2Recipes);
			this.splitContainerFile2RecipeIngredient.Panel1MinSize = 175;
			// 
			// splitContainerFile2RecipeIngredient.Panel2
			// 
			this.splitContainerFile2RecipeIngredient.Panel2.Controls.Add(this.listBoxFile2Ingredients);
			this.splitContainerFile2RecipeIngredient.Panel2MinSize = 175;
			this.splitContainerFile2RecipeIngredient.Size = new System.Drawing.Size(807, 271);
			this.splitContainerFile2RecipeIngredient.SplitterDistance = 267;
			this.splitContainerFile2RecipeIngredient.TabIndex = 0;
			this.splitContainerFile2RecipeIngredient.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerFile2RecipeIngredient_SplitterMoved);
			// 
			// listBoxFile2Recipes
			// 
			this.listBoxFile2Recipes.AllowDrop = true;
			this.listBoxFile2Recipes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxFile2Recipes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxFile2Recipes.FormattingEnabled = true;
			this.listBoxFile2Recipes.IntegralHeight = false;
			this.listBoxFile2Recipes.Location = new System.Drawing.Point(0, 0);
			this.listBoxFile2Recipes.Name = "listBoxFile2Recipes";
			this.listBoxFile2Recipes.Size = new System.Drawing.Size(263, 267);
			this.listBoxFile2Recipes.TabIndex = 0;
			this.listBoxFile2Recipes.SelectedIndexChanged += new System.EventHandler(this.listBoxFile2Recipes_SelectedIndexChanged);
			this.listBoxFile2Recipes.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBox_DragDropEvent);
			this.listBoxFile2Recipes.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox_DragEnterEvent);
			this.listBoxFile2Recipes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDownEvent);
			// 
			// listBoxFile2Ingredients
			// 
			this.listBoxFile2Ingredients.AllowDrop = true;
			this.listBoxFile2Ingredients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxFile2Ingredients.FormattingEnabled = true;
			this.listBoxFile2Ingredients.IntegralHeight = false;
			this.listBoxFile2Ingredients.Location = new System.Drawing.Point(0, 0);
			this.listBoxFile2Ingredients.Name = "listBoxFile2Ingredients";
			this.listBoxFile2Ingredients.Size = new System.Drawing.Size(532, 267);
			this.listBoxFile2Ingredients.TabIndex = 0;
			this.listBoxFile2Ingredients.SelectedIndexChanged += new System.EventHandler(this.listBoxFile2Ingredients_SelectedIndexChanged);
			this.listBoxFile2Ingredients.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBox_DragDropEvent);
			this.listBoxFile2Ingredients.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox_DragEnterEvent);
			this.listBoxFile2Ingredients.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDownEvent);
			// 
			// buttonFile2Save
			// 
			this.buttonFile2Save.Enabled = false;
			this.buttonFile2Save.Location = new System.Drawing.Point(20, 118);
			this.buttonFile2Save.Name = "buttonFile2Save";
			this.buttonFile2Save.Size = new System.Drawing.Size(87, 23);
			this.buttonFile2Save.TabIndex = 8;
			this.buttonFile2Save.Text = "Save";
			this.buttonFile2Save.UseVisualStyleBackColor = true;
			this.buttonFile2Save.Click += new System.EventHandler(this.buttonFile2Save_Click);
			// 
			// buttonNewFile2
			// 
			this.buttonNewFile2.Location = new System.Drawing.Point(20, 176);
			this.buttonNewFile2.Name = "buttonNewFile2";
			this.buttonNewFile2.Size = new System.Drawing.Size(87, 23);
			this.buttonNewFile2.TabIndex = 7;
			this.buttonNewFile2.Text = "New file";
			this.buttonNewFile2.UseVisualStyleBackColor = true;
			this.buttonNewFile2.Click += new System.EventHandler(this.buttonNewFile2_Click);
			// 
			// buttonEditIngredient2
			// 
			this.buttonEditIngredient2.Enabled = false;
			this.buttonEditIngredient2.Location = new System.Drawing.Point(20, 234);
			this.buttonEditIngredient2.Name = "buttonEditIngredient2";
			this.buttonEditIngredient2.Size = new System.Drawing.Size(87, 23);
			this.buttonEditIngredient2.TabIndex = 5;
			this.buttonEditIngredient2.Text = "Edit Ingredient";
			this.buttonEditIngredient2.UseVisualStyleBackColor = true;
			this.buttonEditIngredient2.Click += new System.EventHandler(this.buttonEditIngredient2_Click);
			// 
			// buttonEditRecipe2
			// 
			this.buttonEditRecipe2.Enabled = false;
			this.buttonEditRecipe2.Location = new System.Drawing.Point(20, 205);
			this.buttonEditRecipe2.Name = "buttonEditRecipe2";
			this.buttonEditRecipe2.Size = new System.Drawing.Size(87, 23);
			this.buttonEditRecipe2.TabIndex = 4;
			this.buttonEditRecipe2.Text = "Edit Recipe";
			this.buttonEditRecipe2.UseVisualStyleBackColor = true;
			this.buttonEditRecipe2.Click += new System.EventHandler(this.buttonEditRecipe2_Click);
			// 
			// labelFile2
			// 
			this.labelFile2.Location = new System.Drawing.Point(4, 50);
			this.labelFile2.Name = "labelFile2";
			this.labelFile2.Size = new System.Drawing.Size(118, 23);
			this.labelFile2.TabIndex = 1;
			this.labelFile2.Text = "label4";
			this.labelFile2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFile2.TextChanged += new System.EventHandler(this.labelFile2_TextChanged);
			// 
			// labelx2
			// 
			this.labelx2.AutoSize = true;
			this.labelx2.Location = new System.Drawing.Point(47, 28);
			this.labelx2.Name = "labelx2";
			this.labelx2.Size = new System.Drawing.Size(32, 13);
			this.labelx2.TabIndex = 0;
			this.labelx2.Text = "File 2";
			// 
			// buttonFile2SaveAs
			// 
			this.buttonFile2SaveAs.Location = new System.Drawing.Point(20, 147);
			this.buttonFile2SaveAs.Name = "buttonFile2SaveAs";
			this.buttonFile2SaveAs.Size = new System.Drawing.Size(87, 23);
			this.buttonFile2SaveAs.TabIndex = 3;
			this.buttonFile2SaveAs.Text = "Save As";
			this.buttonFile2SaveAs.UseVisualStyleBackColor = true;
			this.buttonFile2SaveAs.Click += new System.EventHandler(this.buttonFile2SaveAs_Click);
			// 
			// buttonFile2Open
			// 
			this.buttonFile2Open.Location = new System.Drawing.Point(20, 89);
			this.buttonFile2Open.Name = "buttonFile2Open";
			this.buttonFile2Open.Size = new System.Drawing.Size(87, 23);
			this.buttonFile2Open.TabIndex = 2;
			this.buttonFile2Open.Text = "Open";
			this.buttonFile2Open.UseVisualStyleBackColor = true;
			this.buttonFile2Open.Click += new System.EventHandler(this.buttonFile2Open_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCopy,
            this.mnuMove});
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 0;
			this.mnuCopy.Text = "Copy";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuMove
			// 
			this.mnuMove.Index = 1;
			this.mnuMove.Text = "Move";
			this.mnuMove.Click += new System.EventHandler(this.mnuMove_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(986, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayHelpToolStripMenuItem,
            this.viewReadMeToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// displayHelpToolStripMenuItem
			// 
			this.displayHelpToolStripMenuItem.Name = "displayHelpToolStripMenuItem";
			this.displayHelpToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.displayHelpToolStripMenuItem.Text = "Display Help";
			this.displayHelpToolStripMenuItem.Click += new System.EventHandler(this.displayHelpToolStripMenuItem_Click);
			// 
			// viewReadMeToolStripMenuItem
			// 
			this.viewReadMeToolStripMenuItem.Name = "viewReadMeToolStripMenuItem";
			this.viewReadMeToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.viewReadMeToolStripMenuItem.Text = "View ReadMe";
			this.viewReadMeToolStripMenuItem.Click += new System.EventHandler(this.viewReadMeToolStripMenuItem_Click);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.googleDriveToolStripMenuItem,
            this.dropBoxToolStripMenuItem,
            this.autoUpdateToolStripMenuItem});
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates";
			// 
			// googleDriveToolStripMenuItem
			// 
			this.googleDriveToolStripMenuItem.Name = "googleDriveToolStripMenuItem";
			this.googleDriveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.googleDriveToolStripMenuItem.Text = "Google Drive";
			this.googleDriveToolStripMenuItem.Click += new System.EventHandler(this.googleDriveToolStripMenuItem_Click);
			// 
			// dropBoxToolStripMenuItem
			// 
			this.dropBoxToolStripMenuItem.Name = "dropBoxToolStripMenuItem";
			this.dropBoxToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.dropBoxToolStripMenuItem.Text = "DropBox";
			this.dropBoxToolStripMenuItem.Click += new System.EventHandler(this.dropBoxToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// autoUpdateToolStripMenuItem
			// 
			this.autoUpdateToolStripMenuItem.Name = "autoUpdateToolStripMenuItem";
			this.autoUpdateToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autoUpdateToolStripMenuItem.Text = "Auto update";
			this.autoUpdateToolStripMenuItem.Visible = false;
			this.autoUpdateToolStripMenuItem.Click += new System.EventHandler(this.autoUpdateToolStripMenuItem_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(986, 574);
			this.Controls.Add(this.splitContainerFiles);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(524, 449);
			this.Name = "MainForm";
			this.Text = "Juice File Maintenance";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.splitContainerFiles.Panel1.ResumeLayout(false);
			this.splitContainerFiles.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFiles)).EndInit();
			this.splitContainerFiles.ResumeLayout(false);
			this.splitContainerFile1.Panel1.ResumeLayout(false);
			this.splitContainerFile1.Panel2.ResumeLayout(false);
			this.splitContainerFile1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile1)).EndInit();
			this.splitContainerFile1.ResumeLayout(false);
			this.splitContainerFile1RecipeIngredient.Panel1.ResumeLayout(false);
			this.splitContainerFile1RecipeIngredient.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile1RecipeIngredient)).EndInit();
			this.splitContainerFile1RecipeIngredient.ResumeLayout(false);
			this.splitContainerFile2.Panel1.ResumeLayout(false);
			this.splitContainerFile2.Panel2.ResumeLayout(false);
			this.splitContainerFile2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile2)).EndInit();
			this.splitContainerFile2.ResumeLayout(false);
			this.splitContainerFile2RecipeIngredient.Panel1.ResumeLayout(false);
			this.splitContainerFile2RecipeIngredient.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFile2RecipeIngredient)).EndInit();
			this.splitContainerFile2RecipeIngredient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

			}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainerFiles;
		private System.Windows.Forms.SplitContainer splitContainerFile1;
		private System.Windows.Forms.Button buttonFile1SaveAs;
		private System.Windows.Forms.Button buttonFile1Open;
		private System.Windows.Forms.SplitContainer splitContainerFile1RecipeIngredient;
		private System.Windows.Forms.Label labelx1;
		private System.Windows.Forms.SplitContainer splitContainerFile2;
		private System.Windows.Forms.SplitContainer splitContainerFile2RecipeIngredient;
		private System.Windows.Forms.Label labelx2;
		private System.Windows.Forms.Button buttonFile2SaveAs;
		private System.Windows.Forms.Button buttonFile2Open;
		private System.Windows.Forms.ListBox listBoxFile1Ingredients;
		private System.Windows.Forms.ListBox listBoxFile2Ingredients;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuMove;
		private System.Windows.Forms.Label labelFile1;
		private System.Windows.Forms.Label labelFile2;
		private System.Windows.Forms.Button buttonEditIngredient1;
		private System.Windows.Forms.Button buttonEditRecipe1;
		private System.Windows.Forms.Button buttonEditIngredient2;
		private System.Windows.Forms.Button buttonEditRecipe2;
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem displayHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewReadMeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem googleDriveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dropBoxToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.Button buttonNewFile1;
		private System.Windows.Forms.Button buttonNewFile2;
		private RecipeListboxControl listBoxFile1Recipes;
		private RecipeListboxControl listBoxFile2Recipes;
		private System.Windows.Forms.Button buttonFile1Save;
		private System.Windows.Forms.Button buttonFile2Save;
		private System.Windows.Forms.ToolStripMenuItem autoUpdateToolStripMenuItem;
		}
	}

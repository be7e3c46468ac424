namespace Seltezo.DataFunctionForms
{
    partial class LibraryView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryView));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.closebutton = new System.Windows.Forms.ToolStripButton();
            this.pipelineTreeViewIcons = new System.Windows.Forms.ImageList(this.components);
            this.dataFunctionGridView = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathColum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastUpdatedColum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.libraryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.libraryTabControl = new System.Windows.Forms.TabControl();
            this.classicTabPage = new System.Windows.Forms.TabPage();
            this.spotfireTabPage = new System.Windows.Forms.TabPage();
            this.spotfireTreeView = new System.Windows.Forms.TreeView();
            this.spotfireTreeViewIcon = new System.Windows.Forms.ImageList(this.components);
            this.pipelineTabPage = new System.Windows.Forms.TabPage();
            this.pipelineTreeView = new System.Windows.Forms.TreeView();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.pipelinePilotGroupBox = new System.Windows.Forms.GroupBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.resetSessionButton = new System.Windows.Forms.Button();
            this.dataFunctionGroupBox = new System.Windows.Forms.GroupBox();
            this.registerNewButton = new System.Windows.Forms.Button();
            this.editParametersButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFunctionGridView)).BeginInit();
            this.libraryTabControl.SuspendLayout();
            this.classicTabPage.SuspendLayout();
            this.spotfireTabPage.SuspendLayout();
            this.pipelineTabPage.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.pipelinePilotGroupBox.SuspendLayout();
            this.dataFunctionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.toolStripProgressBar,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1,
            this.closebutton});
            this.statusStrip1.Location = new System.Drawing.Point(0, 425);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(798, 27);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 21);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(112, 22);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(465, 22);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // closebutton
            // 
            this.closebutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(104, 25);
            this.closebutton.Text = "Close";
            this.closebutton.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // pipelineTreeViewIcons
            // 
            this.pipelineTreeViewIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pipelineTreeViewIcons.ImageStream")));
            this.pipelineTreeViewIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.pipelineTreeViewIcons.Images.SetKeyName(0, "Folder-icon.png");
            this.pipelineTreeViewIcons.Images.SetKeyName(1, "Document-Blank-icon.png");
            this.pipelineTreeViewIcons.Images.SetKeyName(2, "");
            // 
            // dataFunctionGridView
            // 
            this.dataFunctionGridView.AllowUserToAddRows = false;
            this.dataFunctionGridView.AllowUserToDeleteRows = false;
            this.dataFunctionGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataFunctionGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataFunctionGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataFunctionGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.pathColum,
            this.lastUpdatedColum,
            this.libraryColumn});
            this.dataFunctionGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFunctionGridView.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataFunctionGridView.Location = new System.Drawing.Point(3, 3);
            this.dataFunctionGridView.Name = "dataFunctionGridView";
            this.dataFunctionGridView.RowHeadersVisible = false;
            this.dataFunctionGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataFunctionGridView.Size = new System.Drawing.Size(634, 393);
            this.dataFunctionGridView.TabIndex = 3;
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // pathColum
            // 
            this.pathColum.HeaderText = "Protocol";
            this.pathColum.Name = "pathColum";
            this.pathColum.ReadOnly = true;
            // 
            // lastUpdatedColum
            // 
            this.lastUpdatedColum.HeaderText = "Last update";
            this.lastUpdatedColum.Name = "lastUpdatedColum";
            this.lastUpdatedColum.ReadOnly = true;
            // 
            // libraryColumn
            // 
            this.libraryColumn.HeaderText = "Library";
            this.libraryColumn.Name = "libraryColumn";
            this.libraryColumn.ReadOnly = true;
            // 
            // libraryTabControl
            // 
            this.libraryTabControl.Controls.Add(this.classicTabPage);
            this.libraryTabControl.Controls.Add(this.spotfireTabPage);
            this.libraryTabControl.Controls.Add(this.pipelineTabPage);
            this.libraryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libraryTabControl.Location = new System.Drawing.Point(0, 0);
            this.libraryTabControl.Name = "libraryTabControl";
            this.libraryTabControl.SelectedIndex = 0;
            this.libraryTabControl.Size = new System.Drawing.Size(648, 425);
            this.libraryTabControl.TabIndex = 4;
            // 
            // classicTabPage
            // 
            this.classicTabPage.Controls.Add(this.dataFunctionGridView);
            this.classicTabPage.Location = new System.Drawing.Point(4, 22);
            this.classicTabPage.Name = "classicTabPage";
            this.classicTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.classicTabPage.Size = new System.Drawing.Size(640, 399);
            this.classicTabPage.TabIndex = 0;
            this.classicTabPage.Text = "Table View";
            this.classicTabPage.UseVisualStyleBackColor = true;
            // 
            // spotfireTabPage
            // 
            this.spotfireTabPage.Controls.Add(this.spotfireTreeView);
            this.spotfireTabPage.Location = new System.Drawing.Point(4, 22);
            this.spotfireTabPage.Name = "spotfireTabPage";
            this.spotfireTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.spotfireTabPage.Size = new System.Drawing.Size(790, 399);
            this.spotfireTabPage.TabIndex = 1;
            this.spotfireTabPage.Text = "Spotfire Library View";
            this.spotfireTabPage.UseVisualStyleBackColor = true;
            // 
            // spotfireTreeView
            // 
            this.spotfireTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotfireTreeView.HideSelection = false;
            this.spotfireTreeView.ImageIndex = 0;
            this.spotfireTreeView.ImageList = this.spotfireTreeViewIcon;
            this.spotfireTreeView.Location = new System.Drawing.Point(3, 3);
            this.spotfireTreeView.Name = "spotfireTreeView";
            this.spotfireTreeView.SelectedImageIndex = 0;
            this.spotfireTreeView.ShowNodeToolTips = true;
            this.spotfireTreeView.Size = new System.Drawing.Size(784, 393);
            this.spotfireTreeView.TabIndex = 0;
            // 
            // spotfireTreeViewIcon
            // 
            this.spotfireTreeViewIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("spotfireTreeViewIcon.ImageStream")));
            this.spotfireTreeViewIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.spotfireTreeViewIcon.Images.SetKeyName(0, "Folder.bmp");
            this.spotfireTreeViewIcon.Images.SetKeyName(1, "dataFunction.bmp");
            this.spotfireTreeViewIcon.Images.SetKeyName(2, "dataFunction.bmp");
            // 
            // pipelineTabPage
            // 
            this.pipelineTabPage.Controls.Add(this.pipelineTreeView);
            this.pipelineTabPage.Location = new System.Drawing.Point(4, 22);
            this.pipelineTabPage.Name = "pipelineTabPage";
            this.pipelineTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.pipelineTabPage.Size = new System.Drawing.Size(790, 399);
            this.pipelineTabPage.TabIndex = 2;
            this.pipelineTabPage.Text = "Pipeline Pilot View";
            this.pipelineTabPage.UseVisualStyleBackColor = true;
            // 
            // pipelineTreeView
            // 
            this.pipelineTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pipelineTreeView.HideSelection = false;
            this.pipelineTreeView.ImageIndex = 0;
            this.pipelineTreeView.ImageList = this.pipelineTreeViewIcons;
            this.pipelineTreeView.Location = new System.Drawing.Point(3, 3);
            this.pipelineTreeView.Name = "pipelineTreeView";
            this.pipelineTreeView.SelectedImageIndex = 0;
            this.pipelineTreeView.ShowNodeToolTips = true;
            this.pipelineTreeView.Size = new System.Drawing.Size(784, 393);
            this.pipelineTreeView.TabIndex = 0;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.pipelinePilotGroupBox);
            this.buttonPanel.Controls.Add(this.dataFunctionGroupBox);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new System.Drawing.Point(648, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(150, 425);
            this.buttonPanel.TabIndex = 8;
            // 
            // pipelinePilotGroupBox
            // 
            this.pipelinePilotGroupBox.Controls.Add(this.loginButton);
            this.pipelinePilotGroupBox.Controls.Add(this.resetSessionButton);
            this.pipelinePilotGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pipelinePilotGroupBox.Location = new System.Drawing.Point(0, 139);
            this.pipelinePilotGroupBox.Name = "pipelinePilotGroupBox";
            this.pipelinePilotGroupBox.Size = new System.Drawing.Size(150, 82);
            this.pipelinePilotGroupBox.TabIndex = 6;
            this.pipelinePilotGroupBox.TabStop = false;
            this.pipelinePilotGroupBox.Text = "Pipeline Pilot";
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(6, 19);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(138, 23);
            this.loginButton.TabIndex = 5;
            this.loginButton.Text = "Login";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // resetSessionButton
            // 
            this.resetSessionButton.Location = new System.Drawing.Point(6, 48);
            this.resetSessionButton.Name = "resetSessionButton";
            this.resetSessionButton.Size = new System.Drawing.Size(138, 23);
            this.resetSessionButton.TabIndex = 3;
            this.resetSessionButton.Text = "Logout";
            this.resetSessionButton.UseVisualStyleBackColor = true;
            this.resetSessionButton.Click += new System.EventHandler(this.button3_Click);
            // 
            // dataFunctionGroupBox
            // 
            this.dataFunctionGroupBox.Controls.Add(this.registerNewButton);
            this.dataFunctionGroupBox.Controls.Add(this.editParametersButton);
            this.dataFunctionGroupBox.Controls.Add(this.helpButton);
            this.dataFunctionGroupBox.Controls.Add(this.deleteButton);
            this.dataFunctionGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataFunctionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.dataFunctionGroupBox.Name = "dataFunctionGroupBox";
            this.dataFunctionGroupBox.Size = new System.Drawing.Size(150, 139);
            this.dataFunctionGroupBox.TabIndex = 7;
            this.dataFunctionGroupBox.TabStop = false;
            this.dataFunctionGroupBox.Text = "Data Function";
            // 
            // registerNewButton
            // 
            this.registerNewButton.Enabled = false;
            this.registerNewButton.Location = new System.Drawing.Point(6, 19);
            this.registerNewButton.Name = "registerNewButton";
            this.registerNewButton.Size = new System.Drawing.Size(138, 23);
            this.registerNewButton.TabIndex = 0;
            this.registerNewButton.Text = "Register new";
            this.registerNewButton.UseVisualStyleBackColor = true;
            this.registerNewButton.Click += new System.EventHandler(this.registerNewButton_Click);
            // 
            // editParametersButton
            // 
            this.editParametersButton.Location = new System.Drawing.Point(6, 48);
            this.editParametersButton.Name = "editParametersButton";
            this.editParametersButton.Size = new System.Drawing.Size(138, 23);
            this.editParametersButton.TabIndex = 1;
            this.editParametersButton.Text = "Edit";
            this.editParametersButton.UseVisualStyleBackColor = true;
            this.editParametersButton.Click += new System.EventHandler(this.editParametersButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(6, 106);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(138, 23);
            this.helpButton.TabIndex = 4;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.button4_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(6, 77);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(138, 23);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // LibraryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 452);
            this.Controls.Add(this.libraryTabControl);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LibraryView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seltezo Pipeline Pilot Data Functions";
            this.Load += new System.EventHandler(this.LibraryView_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFunctionGridView)).EndInit();
            this.libraryTabControl.ResumeLayout(false);
            this.classicTabPage.ResumeLayout(false);
            this.spotfireTabPage.ResumeLayout(false);
            this.pipelineTabPage.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.pipelinePilotGroupBox.ResumeLayout(false);
            this.dataFunctionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ImageList pipelineTreeViewIcons;
        private System.Windows.Forms.DataGridView dataFunctionGridView;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton closebutton;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pathColum;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastUpdatedColum;
        private System.Windows.Forms.DataGridViewTextBoxColumn libraryColumn;
        private System.Windows.Forms.TabControl libraryTabControl;
        private System.Windows.Forms.TabPage classicTabPage;
        private System.Windows.Forms.TabPage spotfireTabPage;
        private System.Windows.Forms.TabPage pipelineTabPage;
        private System.Windows.Forms.TreeView spotfireTreeView;
        private System.Windows.Forms.TreeView pipelineTreeView;
        private System.Windows.Forms.ImageList spotfireTreeViewIcon;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.GroupBox pipelinePilotGroupBox;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.Button resetSessionButton;
        private System.Windows.Forms.GroupBox dataFunctionGroupBox;
        private System.Windows.Forms.Button registerNewButton;
        private System.Windows.Forms.Button editParametersButton;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button deleteButton;
    }
}

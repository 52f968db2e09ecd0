namespace ObmeVex
{
    partial class ConnectRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConnectRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectRibbon));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnExistingConnection = this.Factory.CreateRibbonButton();
            this.btnCONNXConn = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.btnToggleDataTaskPane = this.Factory.CreateRibbonToggleButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.label1 = this.Factory.CreateRibbonLabel();
            this.label2 = this.Factory.CreateRibbonLabel();
            this.label3 = this.Factory.CreateRibbonLabel();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.group3.SuspendLayout();
            this.group2.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Label = "CONNX";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnExistingConnection);
            this.group1.Items.Add(this.btnCONNXConn);
            this.group1.Label = "Import External Data";
            this.group1.Name = "group1";
            // 
            // btnExistingConnection
            // 
            this.btnExistingConnection.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnExistingConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnExistingConnection.Image")));
            this.btnExistingConnection.Label = "Use Existing Connection";
            this.btnExistingConnection.Name = "btnExistingConnection";
            this.btnExistingConnection.ShowImage = true;
            this.btnExistingConnection.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnExistingConnection_Click);
            // 
            // btnCONNXConn
            // 
            this.btnCONNXConn.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnCONNXConn.Image = ((System.Drawing.Image)(resources.GetObject("btnCONNXConn.Image")));
            this.btnCONNXConn.Label = "Create New Connection Wizard";
            this.btnCONNXConn.Name = "btnCONNXConn";
            this.btnCONNXConn.ShowImage = true;
            this.btnCONNXConn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnCONNXConn_Click);
            // 
            // group3
            // 
            this.group3.Items.Add(this.btnToggleDataTaskPane);
            this.group3.Label = "Edit External Data";
            this.group3.Name = "group3";
            // 
            // btnToggleDataTaskPane
            // 
            this.btnToggleDataTaskPane.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnToggleDataTaskPane.Image = ((System.Drawing.Image)(resources.GetObject("btnToggleDataTaskPane.Image")));
            this.btnToggleDataTaskPane.Label = "CONNX Data Pane";
            this.btnToggleDataTaskPane.Name = "btnToggleDataTaskPane";
            this.btnToggleDataTaskPane.ShowImage = true;
            this.btnToggleDataTaskPane.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnToggleDataTaskPane_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.label1);
            this.group2.Items.Add(this.label2);
            this.group2.Items.Add(this.label3);
            this.group2.Label = "Procedures";
            this.group2.Name = "group2";
            // 
            // label1
            // 
            this.label1.Label = "CONNX allows a connection to be made to multiple databases on a variety of platforms.";
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.Label = "Import data into excel sheet by creating or using a CONNX Excel data source.";
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.Label = "Edit data by pressing CONNX Data Pane button and then use a single table CONNX Exce" +
                "l data source";
            this.label3.Name = "label3";
            // 
            // ConnectRibbon
            // 
            this.Name = "ConnectRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
            this.Close += new System.EventHandler(this.ConnectRibbon_Close);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.ConnectRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnCONNXConn;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label1;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label2;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnExistingConnection;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton btnToggleDataTaskPane;
    }

    partial class ThisRibbonCollection
    {
        internal ConnectRibbon ConnectRibbon
        {
            get { return this.GetRibbon<ConnectRibbon>(); }
        }
    }
}

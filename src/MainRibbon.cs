/*
 * Ribbon for the Outlook explorer and mail-read windows, with one large button that opens the
 * settings form. Each click creates a new Fm_SetUsers and shows it without blocking, centred on
 * screen, so clicking again while a form is open opens a second window. All such windows share
 * login data through the LoginInfo singleton.
 */
using FirstOutlookAddIn.Syderix.Server;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using FirstOutlookAddIn.Pelmelin.Enity;
using Newtonsoft.Json;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;

namespace FirstOutlookAddIn
{
    public partial class MainRibbon : RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bt_setUser;

        /// <summary>
        /// Globals.Factory must already be set when this runs, because the base constructor takes
        /// its ribbon factory.
        /// </summary>
        public MainRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        private void MainRibbon_Load(object sender, RibbonUIEventArgs e)
        {

        }

        private void bt_setUser_Click(object sender, RibbonControlEventArgs e)
        {
            Fm_SetUsers fm_SetUsers = new Fm_SetUsers();
            fm_SetUsers.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            fm_SetUsers.Show();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.bt_setUser = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.bt_setUser);
            this.group1.Name = "group1";
            // 
            // bt_setUser
            // 
            this.bt_setUser.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.bt_setUser.Image = global::FirstOutlookAddIn.Properties.Resources.setting;
            this.bt_setUser.Label = "同步设置";
            this.bt_setUser.Name = "bt_setUser";
            this.bt_setUser.ShowImage = true;
            this.bt_setUser.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bt_setUser_Click);
            // 
            // MainRibbon
            // 
            this.Name = "MainRibbon";
            this.RibbonType = "Microsoft.Outlook.Explorer, Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.MainRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

namespace PelraTo.Application.WindowsForm
{
    partial class Main
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.pageCategory = new DevExpress.XtraBars.Ribbon.RibbonPage("Danh mục") { Visible = false };
            this.pageVoucher = new DevExpress.XtraBars.Ribbon.RibbonPage("Nghiệp vụ") { Visible = false };
            this.pageReport = new DevExpress.XtraBars.Ribbon.RibbonPage("Báo cáo") { Visible = false };
            this.pageHelp = new DevExpress.XtraBars.Ribbon.RibbonPage("Trợ giúp") { Visible = false };
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.navBarGroupSystem = new DevExpress.XtraNavBar.NavBarGroup("Hệ thống");
            this.navBarItemUnit = new DevExpress.XtraNavBar.NavBarItem("Danh mục đơn vị") { Name = "navBarItemUnit", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemUnit);
            this.navBarItemDepartment = new DevExpress.XtraNavBar.NavBarItem("Danh mục phòng ban") { Name = "navBarItemDepartment", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemDepartment);
            this.navBarItemUser = new DevExpress.XtraNavBar.NavBarItem("Quản lý người dùng") { Name = "navBarItemUser", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemUser);
            this.navBarItemRole = new DevExpress.XtraNavBar.NavBarItem("Quản lý vai trò") { Name = "navBarItemRole", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemRole);
            this.navBarItemEditPassword = new DevExpress.XtraNavBar.NavBarItem("Đổi mật khẩu") { Name = "navBarItemEditPassword" };
            this.navBarGroupSystem.AddItem(this.navBarItemEditPassword);
            this.navBarItemHistory = new DevExpress.XtraNavBar.NavBarItem("Nhật ký hệ thống") { Name = "navBarItemHistory", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemHistory);
            this.navBarItemBackupData = new DevExpress.XtraNavBar.NavBarItem("Sao lưu dữ liệu") { Name = "navBarItemBackupData", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemBackupData);
            this.navBarItemRestoreData = new DevExpress.XtraNavBar.NavBarItem("Phục hồi dữ liệu") { Name = "navBarItemRestoreData", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemRestoreData);
            this.navBarItemConfig = new DevExpress.XtraNavBar.NavBarItem("Cấu hình kết nối") { Name = "navBarItemConfig", Enabled = false };
            this.navBarGroupSystem.AddItem(this.navBarItemConfig);
            this.navBarItemLogout = new DevExpress.XtraNavBar.NavBarItem("Đăng xuất") { Name = "navBarItemLogout" };
            this.navBarGroupSystem.AddItem(this.navBarItemLogout);
            this.navBarControl1.AddGroup(this.navBarGroupSystem);
            this.navBarGroupCustomer = new DevExpress.XtraNavBar.NavBarGroup("Khách hàng");
            this.navBarItemCustommer = new DevExpress.XtraNavBar.NavBarItem("Nhóm khách hàng") { Name = "navBarItemCustommer", Enabled = false };
            this.navBarGroupCustomer.AddItem(this.navBarItemCustommer);
            this.navBarItemListCus = new DevExpress.XtraNavBar.NavBarItem("Danh sách khách hàng") { Name = "navBarItemListCus", Enabled = false };
            this.navBarGroupCustomer.AddItem(this.navBarItemListCus);
            this.navBarControl1.AddGroup(this.navBarGroupCustomer);
            this.navBarGroupEmail = new DevExpress.XtraNavBar.NavBarGroup("Email");
            this.navBarItemEmailList = new DevExpress.XtraNavBar.NavBarItem("Danh sách Email") { Name = "navBarItemEmailList", Enabled = false };
            this.navBarGroupEmail.AddItem(this.navBarItemEmailList);
            this.navBarItemCreateEmail = new DevExpress.XtraNavBar.NavBarItem("Soạn thảo email") { Name = "navBarItemCreateEmail", Enabled = false };
            this.navBarGroupEmail.AddItem(this.navBarItemCreateEmail);
            this.navBarItemEmail = new DevExpress.XtraNavBar.NavBarItem("Quản lý gửi email") { Name = "navBarItemEmail", Enabled = false };
            this.navBarGroupEmail.AddItem(this.navBarItemEmail);
            this.navBarControl1.AddGroup(this.navBarGroupEmail);
            this.navBarGroupSms = new DevExpress.XtraNavBar.NavBarGroup("SMS");
            this.navBarItemServiceList = new DevExpress.XtraNavBar.NavBarItem("Danh sách dịch vụ") { Name = "navBarItemServiceList", Enabled = false };
            this.navBarGroupSms.AddItem(this.navBarItemServiceList);
            this.navBarItemCreateSMS = new DevExpress.XtraNavBar.NavBarItem("Soạn thảo SMS") { Name = "navBarItemCreateSMS", Enabled = false };
            this.navBarGroupSms.AddItem(this.navBarItemCreateSMS);
            this.navBarItemSMS = new DevExpress.XtraNavBar.NavBarItem("Quản lý gửi SMS") { Name = "navBarItemSMS", Enabled = false };
            this.navBarGroupSms.AddItem(this.navBarItemSMS);
            this.navBarControl1.AddGroup(this.navBarGroupSms);
            this.navBarGroupHelp = new DevExpress.XtraNavBar.NavBarGroup("Trợ giúp");
            this.navBarItemHelp = new DevExpress.XtraNavBar.NavBarItem("Hướng dẫn sử dụng") { Name = "navBarItemHelp" };
            this.navBarGroupHelp.AddItem(this.navBarItemHelp);
            this.navBarControl1.AddGroup(this.navBarGroupHelp);
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.pageCategory, this.pageVoucher, this.pageReport, this.pageHelp });
            // 
            // navBarControl1
            // 
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.Width = 220;
            this.navBarControl1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl1_LinkClicked);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.CloseButtonClick += new System.EventHandler(this.xtraTabControl1_CloseButtonClick);
            // 
            // Main
            // 
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.navBarControl1);
            this.Controls.Add(this.ribbonControl);
            this.MainMenuStrip = this.ribbonControl;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quản lý khách hàng - Gửi Email, SMS";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageCategory;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageVoucher;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageReport;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageHelp;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupSystem;
        private DevExpress.XtraNavBar.NavBarItem navBarItemUnit;
        private DevExpress.XtraNavBar.NavBarItem navBarItemDepartment;
        private DevExpress.XtraNavBar.NavBarItem navBarItemUser;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRole;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEditPassword;
        private DevExpress.XtraNavBar.NavBarItem navBarItemHistory;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBackupData;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRestoreData;
        private DevExpress.XtraNavBar.NavBarItem navBarItemConfig;
        private DevExpress.XtraNavBar.NavBarItem navBarItemLogout;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupCustomer;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCustommer;
        private DevExpress.XtraNavBar.NavBarItem navBarItemListCus;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupEmail;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEmailList;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCreateEmail;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEmail;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupSms;
        private DevExpress.XtraNavBar.NavBarItem navBarItemServiceList;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCreateSMS;
        private DevExpress.XtraNavBar.NavBarItem navBarItemSMS;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupHelp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemHelp;
    }
}

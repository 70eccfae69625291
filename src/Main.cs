/*
 * Runs the main ribbon window, which hosts a tabbed workspace driven by a navigation bar. Clicking
 * a link either opens a modal dialog (backup, restore, change password, remote config, login) or
 * builds a docked user control and hands it to AddTabPage. AddTabPage reuses an existing tab when
 * one has the same caption. On load, SetPermission enables navigation items named in the
 * permission table held by GlobalVariable. The handlers share two pieces of outside state:
 * Code.CommonFunction.CommonUserControl, which is tested before a tab is opened, and
 * GlobalVariable.SelectedPage, which is written first in most tab cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraEditors;
using PelraTo.Application.WindowsForm.FormCategories.ManagementUnit;
using PelraTo.Application.WindowsForm.FormCategories.Department;
using PelraTo.Application.WindowsForm.FormSystem;
using FormCategory = PelraTo.Application.WindowsForm.FormCategories;
using FormSystem = PelraTo.Application.WindowsForm.FormSystem;
using PelraTo.Application.WindowsForm.FormSystem.ManagementRole;
using PelraTo.Application.WindowsForm.FormSystem.ManagementUser;
using PelraTo.Application.WindowsForm.Resources;
using PelraTo.Application.Session;
using System.Data;
using PelraTo.Application.WindowsForm.FormBusiness;
using PelraTo.Application.BusinessLogic;

namespace PelraTo.Application.WindowsForm
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Designer container for components; Dispose releases it, but only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Main()
        {
            InitializeComponent();
            // Leaves the shared control non-null with the plain XtraUserControl type, so no form
            // type tested in the link handler matches it. Unless other code replaces it, each
            // "isNew" check below is true.
            Code.CommonFunction.CommonUserControl = new XtraUserControl();
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exit stops the whole application, not just this window. Any hidden forms or dialogs
            // created from here end with it.
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Add new tab 
        /// </summary>
        private void AddTabPage(XtraUserControl frm, string caption)
        {
            // Matching uses the caption only; frm plays no part in the lookup. On a second click
            // of the same link, the existing tab is selected, and the control built for that click
            // is never placed in any tab.
            int index = CheckFormExist(frm, caption);
            if (index >= 0)
            {
                // Reselects only when a different tab is active, so an already active tab gets no
                // extra selection change.
                if (xtraTabControl1.SelectedTabPage != xtraTabControl1.TabPages[index])
                {
                    xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[index];
                }
            }
            else
            {
                // A new page hosts the control, which the callers set to fill the page.
                XtraTabPage tabPage = new XtraTabPage();
                tabPage.Controls.Add(frm);
                tabPage.Text = caption;
                xtraTabControl1.TabPages.Add(tabPage);
                // The page was just appended, so Count - 1 is its index. For example, with two
                // tabs open, the new page sits at index 2.
                xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[xtraTabControl1.TabPages.Count - 1];
            }
        }

        /// <summary>
        /// Check exist tab 
        /// </summary>
        private int CheckFormExist(XtraUserControl frm, string caption)
        {
            // Linear scan with exact, case-sensitive string comparison; if two pages share a
            // caption, the first index wins.
            for (int i = 0; i < xtraTabControl1.TabPages.Count; i++)
                if (xtraTabControl1.TabPages[i].Text == caption) return i;
            // -1 means no match, which is also the result when no tabs are open; AddTabPage treats
            // any negative value as a new tab.
            return -1;
        }

        /// <summary>
        /// Close tab
        /// </summary>
        private void xtraTabControl1_CloseButtonClick(object sender, EventArgs e)
        {
            // The page is removed from the control first and then disposed; disposing a WinForms
            // control also disposes its child controls, including the hosted user control.
            ClosePageButtonEventArgs arg = e as ClosePageButtonEventArgs;
            this.xtraTabControl1.TabPages.Remove(arg.Page as XtraTabPage);
            (arg.Page as XtraTabPage).Dispose();
        }

        /// <summary>
        /// Close tab
        /// </summary>
        private void xtraTabControl1_CloseButtonClick_1(object sender, EventArgs e)
        {
            // Same removal-then-dispose sequence as the other close handler, so whichever one the
            // designer wires behaves identically.
            ClosePageButtonEventArgs arg = e as ClosePageButtonEventArgs;
            this.xtraTabControl1.TabPages.Remove(arg.Page as XtraTabPage);
            (arg.Page as XtraTabPage).Dispose();
        }

        /// <summary>
        /// On click to navBarControl
        /// </summary>
        private void navBarControl1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Dispatch uses the link's item name, so each case string must exactly match the name
            // of a navigation item.
            switch (e.Link.ItemName)
            {
                case "navBarItemRestoreData":
                    // ShowDialog blocks until the dialog closes; the using block then disposes it,
                    // because a form shown modally is not disposed when it is closed.
                    using (var frmRestoreData = new FrmXtraRestoreData())
                    {
                        frmRestoreData.ShowDialog();
                    }
                    break;
                case "navBarItemBackupData":
                    using (var frmBackUpData = new FrmXtraBackUpData())
                    {
                        frmBackUpData.ShowDialog();
                    }
                    break;
                case "navBarItemHistory":
                    // True unless the shared control is an instance of exactly the type named
                    // here; GetType() != typeof does not treat subclasses as matches.
                    bool isNewHistory = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FormCategories.ManagementUnit.FrmManagementUnits);
                    if (isNewHistory)
                    {
                        var frmLog = new FrmManagementLogSystem()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 1
                            };
                        // The literal caption is also the key used to find this tab again, so
                        // changing the text changes which tab a repeat click reuses.
                        AddTabPage(frmLog, "Nhật ký hệ thống");
                    }
                    break;
                case "navBarItemUnit":
                    bool isNewUnit = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FormCategories.ManagementUnit.FrmManagementUnits);
                    if (isNewUnit)
                    {
                        var frmUnit = new FrmManagementUnits()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 1
                        };
                        AddTabPage(frmUnit, "Danh mục đơn vị");
                    }
                    break;
                case "navBarItemDepartment":
                    // SelectedPage is written before the check, so it changes on every click of
                    // this link, even when an existing tab is only reselected.
                    GlobalVariable.SelectedPage = "DEPARTMENT";
                    bool isNewDepartment = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FormCategories.Department.FrmDepartments);
                    if (isNewDepartment)
                    {
                        var frmDepartment = new FrmDepartments()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 2
                            };
                        // The caption comes from resources. Tab reuse relies on the lookup
                        // returning the same string each time.
                        AddTabPage(frmDepartment, ResourceHelper.GetResourceValueByName("ResDespartmentCaption"));
                    }
                    break;
                case "navBarItemRole":
                    GlobalVariable.SelectedPage = "ROLE";
                    bool isNewRole = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmManagementRole);
                    if (isNewRole)
                    {
                        var frmRole = new FrmManagementRole()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 2
                            };
                        AddTabPage(frmRole, ResourceHelper.GetResourceValueByName("ResManagementRoleCaption"));
                    }
                    break;
                case "navBarItemUser":
                    GlobalVariable.SelectedPage = "MANAGEMENT_USER";
                    bool isNewUser = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmManagementUser);
                    if (isNewUser)
                    {
                        var frmManagementUser = new FrmManagementUser()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 2
                            };
                        AddTabPage(frmManagementUser, ResourceHelper.GetResourceValueByName("ResManagementUserCaption"));
                    }
                    break;
                case "navBarItemEditPassword":
                    using (var frmChangePassword = new FrmChangePassword())
                    {
                        frmChangePassword.ShowDialog();
                    }
                    break;
                case "navBarItemLogout":
                    // The user must confirm with OK; Cancel or closing the box leaves the session
                    // as it is.
                    var result = XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResLogoutContent"),
                                                    ResourceHelper.GetResourceValueByName("ResDeleteCaption"),
                                                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                    System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // Hiding rather than closing avoids FormClosed, which would call
                        // Application.Exit and end the process before the login dialog could
                        // appear. The login dialog runs modally while this window stays hidden,
                        // and this handler does not show the window again afterwards.
                        Hide();
                        using (var frmLogin = new FormSystem.FrmLogin())
                        {
                            frmLogin.ShowDialog();
                        }
                    }
                    break;
                case "navBarItemCustommer":
                    GlobalVariable.SelectedPage = "MANAGEMENT_CUSTOMMER";
                    bool isNewItemCustommer = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmCustomerList);
                    if (isNewItemCustommer)
                    {
                        // The control placed in the tab is FrmGroup, captioned as the customer
                        // group list.
                        var frmGroup = new FrmGroup()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 2
                            };
                        AddTabPage(frmGroup, "Danh sách nhóm khách hàng");
                    }
                    break;
                case "navBarItemEmail":
                    GlobalVariable.SelectedPage = "MANAGEMENT_EMAIL";
                    bool isNewItemEmail = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmManagementEmail);
                    if (isNewItemEmail)
                    {
                        var frmManagementEmail = new FrmManagementEmail()
                            {
                                Dock = DockStyle.Fill,
                                HelpTopicId = 2
                            };
                        AddTabPage(frmManagementEmail, "Quản lý gửi email");
                    }
                    break;
                // Thêm danh sách khách hàng
                case "navBarItemListCus":
                    // Each tab case follows the same sequence: record the page key, test the
                    // shared control's type, build a docked control with a help topic, and pass it
                    // to AddTabPage under a fixed caption.
                    GlobalVariable.SelectedPage = "MANAGEMENT_LISTCUS";
                    bool isNewItemListCus = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmCustomerList);
                    if (isNewItemListCus)
                    {
                        var frmCustomerList = new FrmCustomerList()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmCustomerList, "Danh sách khách hàng");
                    }
                    break;

                // Soạn thảo email
                case "navBarItemCreateEmail":
                    // Writes the same page key as the customer list case, so GlobalVariable alone
                    // cannot tell these two links apart.
                    GlobalVariable.SelectedPage = "MANAGEMENT_LISTCUS";
                    bool isNewItemCreateEmail = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmEmail);
                    if (isNewItemCreateEmail)
                    {
                        var frmCreateEmail = new FrmEmail()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmCreateEmail, "Soạn thảo email");
                    }
                    break;
                // Soạn thảo SMS
                case "navBarItemCreateSMS":
                    // Both SMS links open tabs with distinct captions, so the compose tab and the
                    // management tab can be open together.
                    GlobalVariable.SelectedPage = "CREATE_SMS";
                    bool isNewItemCreateSMS = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmSms);
                    if (isNewItemCreateSMS)
                    {
                        var frmCreateSMS = new FrmSms()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmCreateSMS, "Soạn thảo SMS");
                    }
                    break;
                // Quản lý gửi SMS
                case "navBarItemSMS":
                    GlobalVariable.SelectedPage = "MANAGEMENT_SMS";
                    bool isNewItemSMS = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmManagementSms);
                    if (isNewItemSMS)
                    {
                        var frmManagementSMS = new FrmManagementSms()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmManagementSMS, "Quản lý gửi SMS");
                    }
                    break;
                // Danh sách Email
                case "navBarItemEmailList":
                    // The email list tab and the email compose tab have different captions, so
                    // each keeps its own tab.
                    GlobalVariable.SelectedPage = "EMAIL_LIST";
                    bool isNewItemEmailList = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmEmailList);
                    if (isNewItemEmailList)
                    {
                        var frmEmailList = new FrmEmailList()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmEmailList, "Danh sách Email");
                    }
                    break;
                // Danh sách  Service
                case "navBarItemServiceList":
                    // Same tab sequence as above, with the service list control and its caption.
                    GlobalVariable.SelectedPage = "SERVICE_LIST";
                    bool isNewItemService = Code.CommonFunction.CommonUserControl == null || Code.CommonFunction.CommonUserControl.GetType() != typeof(FrmServiceList);
                    if (isNewItemService)
                    {
                        var frmServiceList = new FrmServiceList()
                        {
                            Dock = DockStyle.Fill,
                            HelpTopicId = 2
                        };
                        AddTabPage(frmServiceList, "Danh sách dịch vụ");
                    }
                    break;
                // Config remote
                case "navBarItemConfig":
                    // Remote configuration opens as a modal dialog, is disposed on return, and
                    // leaves the tab strip unchanged.
                    using (var frmConfig = new FormSystem.FrmConfigRemote())
                    {
                        frmConfig.ShowDialog();
                    }
                    break;
                case "navBarItemHelp":
                    // The path is taken from the executable's folder, whatever the working directory.
                    string path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Instruction\\Instruction.pdf");
                    // xdg-open opens the document with the desktop's PDF viewer; the path takes
                    // this system's directory separator.
                    System.Diagnostics.Process.Start("xdg-open", "\"" + path.Replace('\\', System.IO.Path.DirectorySeparatorChar) + "\"");
                    break;
                // Link names not listed above fall through to here and do nothing.
                default: return;
            }
        }

        #region set permission
        /// <summary>
        /// Makes all four ribbon pages visible unconditionally, then only turns navigation items
        /// on; it never disables one, so an item missing from the table keeps its designer setting.
        /// </summary>
        private void SetPermission()
        {
            pageCategory.Visible = true;
            pageVoucher.Visible = true;
            pageReport.Visible = true;
            pageHelp.Visible = true;
          
            // Each row's "Type" value is compared with item names. For example, a row holding
            // "navBarItemSMS" enables the SMS management link. Unknown values are ignored,
            // duplicate rows only repeat the same assignment, and an empty table changes no item.
            DataTable dt = GlobalVariable.Permission;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    switch (dt.Rows[i]["Type"].ToString())
                    {
                        // Change password, logout and help have no case here, so their enabled
                        // state always comes from the designer.
                        case "navBarItemHistory": navBarItemHistory.Enabled = true; break;
                        case "navBarItemBackupData": navBarItemBackupData.Enabled = true; break;
                        case "navBarItemDepartment": navBarItemDepartment.Enabled = true; break;
                        case "navBarItemCustommer": navBarItemCustommer.Enabled = true; break;
                        case "navBarItemEmail": navBarItemEmail.Enabled = true; break;
                        case "navBarItemSMS": navBarItemSMS.Enabled = true; break;
                        case "navBarItemUser": navBarItemUser.Enabled = true; break;
                        case "navBarItemRestoreData": navBarItemRestoreData.Enabled = true; break;
                        case "navBarItemRole": navBarItemRole.Enabled = true; break;
                        case "navBarItemUnit": navBarItemUnit.Enabled = true; break;
                        case "navBarItemListCus": navBarItemListCus.Enabled = true; break;
                        case "navBarItemCreateEmail": navBarItemCreateEmail.Enabled = true; break;
                        case "navBarItemCreateSMS": navBarItemCreateSMS.Enabled = true; break;
                        case "navBarItemEmailList": navBarItemEmailList.Enabled = true; break;
                        case "navBarItemServiceList": navBarItemServiceList.Enabled = true; break;
                        case "navBarItemConfig": navBarItemConfig.Enabled = true; break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Permissions are applied when the form first loads, before the user can click any link.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            SetPermission();
        }

        /// <summary>
        /// Follows the designer pattern: managed components are released only on an explicit
        /// dispose, never on finalization, and then the base form cleans up its handle and child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

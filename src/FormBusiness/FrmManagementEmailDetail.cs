/*
 * Backs a form for composing and reviewing one bulk email batch: a name, a creation date, a sender
 * account picked from a lookup, and a grid of recipients with per-row tick marks. The presenter
 * fills the view through the property setters, such as Details and EmailID, and InitData then
 * locks or unlocks controls by ActionMode. In Insert mode, rows are added per customer group
 * through cmdAddCus_Click, and SaveData sends the ticked rows to ManagementEmailLogic.insert. In
 * Edit mode the batch fields stay read-only, and recipients can be re-sent by ticked
 * ManagementEmailDetailID or saved back by send status. Every path that reads rows goes through
 * grdAccountingView, and the tick state is read from its "Barcode" field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Presenter.Dictionary;
using PelraTo.Application.Session;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.WindowsForm.Code;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using PelraTo.Application.WindowsForm.Resources;
using DevExpress.XtraEditors.Repository;
using System.Collections;
using CyraTia.Enum;
namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public partial class FrmManagementEmailDetail : FrmXtraBaseVoucherDetail, IManagementEmailView
    {
        /// <summary>
        /// Set from RefNo in InitData and again after a successful insert.
        /// </summary>
        private string tempCode = "";
        /// <summary>
        /// Built in the constructor with this form as its view, so the presenter writes data back
        /// through the IManagementEmailView properties below.
        /// </summary>
        private readonly ManagementEmailPresenter _managementEmailPresenter;

        private DataTable table_export;
        /// <summary>
        /// Created in LoadGridLayout over the "Barcode" field, which is the same field that
        /// Details, Check_BarCode and cmdReSend_Click read as the bool tick for each row.
        /// </summary>
        private GridChecMarks selection;
        private int userId;
        private int managementEmailID;

        /// <summary>
        /// InitializeComponent must run first, because the presenter and the toolbar tweaks touch
        /// controls that it creates; the save button is then relabelled "Gửi" and the print button
        /// hidden.
        /// </summary>
        public FrmManagementEmailDetail()
        {
            InitializeComponent();
            _managementEmailPresenter = new ManagementEmailPresenter(this);        
            barButtonPrintItem.Visibility = BarItemVisibility.Never;
            barButtonSaveItem.Caption = "Gửi";
           
        }

        #region IManagementEmailView Members

        /// <summary>
        /// Lay danh sach nguoi nhan duoc chon
        /// </summary>
        public IList<ManagementEmailDetailModel> Details
        {
            get
            {
                IList<ManagementEmailDetailModel> details = new List<ManagementEmailDetailModel>();
                if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
                {
                    // Row handles run from 0 to RowCount-2, so the final handle is not read; with
                    // 4 rows, handles 0, 1 and 2 are visited.
                    for (int i = 0; i < grdAccountingView.RowCount-1; i++)
                    {
                        // The cast assumes every visited row holds a bool in "Barcode"; only
                        // ticked rows pass on.
                        bool Gui = (bool) grdAccountingView.GetRowCellValue(i, "Barcode");
                        if (Gui)
                        {
                            var model = (ManagementEmailDetailModel)grdAccountingView.GetRow(i);
                            if (model != null)
                            {
                                // The copy carries ManagementEmailID, name, phone, email, group
                                // and ErrorCode, but not ManagementEmailDetailID, GroupName or
                                // Status.
                                var entity = new ManagementEmailDetailModel
                                {
                                    ManagementEmailID = model.ManagementEmailID,
                                    CustomerName = model.CustomerName,
                                    PhoneNumber = model.PhoneNumber,
                                    Email = model.Email,
                                    GroupID = model.GroupID,
                                    ErrorCode = model.ErrorCode
                                   
                                };

                                details.Add(entity);
                            }
                        }
                    }
                }
                return details;
            }

            // Rebinds the recipient grid and then applies column captions, widths and visibility,
            // so it must run after InitializeComponent has created grdAccountingView.
            set
            {
                
                // A null value is bound as an empty list, so the binding source never holds null,
                // even though PopulateColumns still receives the original value.
                this.bindingSourceDetail.DataSource = value ?? new List<ManagementEmailDetailModel>();
                grdAccountingView.PopulateColumns(value);

                // This list is handed to BusinessExtension.InitGridLayout after LoadGridLayout, so
                // any setting made here is applied after those from ColumnsCollection.
                var columnCollection = new List<XtraColumn>
                {
                 new XtraColumn{
                         ColumnName="STT",
                         ColumnVisible=false,
                         ColumnWith=80,
                         ColumnCaption="STT",
                         ColumnPosition=1,         
                         AllowEdit=false,
                                                       
                      },
                  new XtraColumn{
                         ColumnName="CustomerName",
                         ColumnVisible=true,
                         ColumnWith=120,         
                         ColumnCaption="Họ và tên",
                         ColumnPosition=1,
                         AllowEdit=false,
                         Alignment=HorzAlignment.Default,
                         ColumnType=UnboundColumnType.String,
                      },
                   new XtraColumn{
                         ColumnName="PhoneNumber",
                         ColumnVisible=true,
                         ColumnWith=150,         
                         ColumnCaption="Số điện thoại",
                         ColumnPosition=2,
                         Alignment=HorzAlignment.Default,  
                         AllowEdit=false,
                                                  
                      },
                   new XtraColumn{
                         ColumnName="Email",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Địa chỉ email",
                         ColumnPosition=3,
                         Alignment=HorzAlignment.Default,  
                         AllowEdit=true,
                                                 
                      },
                   new XtraColumn{
                         ColumnName="GroupName",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Nhóm khách hàng",
                         ColumnPosition=4,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,                         
                      },
                  new XtraColumn{
                         ColumnName="Status",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Trạng thái gửi",
                         ColumnPosition=5,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,
                         
                      },
                   new XtraColumn{
                         ColumnName="ErrorCode",
                         ColumnVisible=true,
                         ColumnWith=200,         
                         ColumnCaption="Mô tả",
                         ColumnPosition=6,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,
                         
                      },

                   new XtraColumn{
                         ColumnName="ManagementEmailDetailID",
                         ColumnVisible=false,
                         ColumnPosition=7,
                      },
                   new XtraColumn{
                         ColumnName="ManagementEmailID",
                         ColumnVisible=false,
                         ColumnPosition=8,
                      },
                   new XtraColumn{
                         ColumnName="GroupID",
                         ColumnVisible=false,
                         ColumnPosition=9,
                      },

                };
                // This runs before InitGridLayout, so the check-mark column and ColumnsCollection
                // settings are in place before the local column list is applied.
                this.LoadGridLayout();
                // Only a new batch is renumbered and totalled here; an existing batch keeps the
                // values it was loaded with.
                if (ActionMode == ActionModeVoucherEnum.Insert)
                {
                    this.CalculateGridMasterAfterDeletedRow();
                }
                BusinessExtension.InitGridLayout(grdAccountingView, columnCollection);
                this.SetNumericFormatControl(this.grdAccountingView,false);
                this.grdAccountingView.OptionsView.ShowFooter = true;
                this.grdAccountingView.OptionsView.ColumnAutoWidth = true;
            }
        }
        /// <summary>
        /// Does nothing while ColumnsCollection is null, and in that case no GridChecMarks is
        /// created.
        /// </summary>
        private void LoadGridLayout()
        {
            if (this.ColumnsCollection != null)
            {
                // A new GridChecMarks is built on each call, and the previous instance is dropped
                // from the field.
                selection = new GridChecMarks(this.grdAccountingView, HorzAlignment.Center, "Barcode", "  ");
                grdAccountingView.OptionsBehavior.Editable = true;
                // Column 0 is narrowed to 10 pixels and left editable so that it can be ticked,
                // while every visible column listed in ColumnsCollection is forced read-only
                // below.
                grdAccountingView.Columns[0].Width = 10;
                grdAccountingView.Columns[0].OptionsColumn.AllowEdit = true;
                foreach (var item in ColumnsCollection)
                {
                    if (this.grdAccountingView.Columns[item.ColumnName] != null)
                    {
                        if (item.ColumnVisible)
                        {                           
                            grdAccountingView.Columns[item.ColumnName].Caption = item.ColumnCaption;
                            grdAccountingView.Columns[item.ColumnName].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                            grdAccountingView.Columns[item.ColumnName].VisibleIndex = item.ColumnPosition;
                            grdAccountingView.Columns[item.ColumnName].Width = item.ColumnWith;
                            grdAccountingView.Columns[item.ColumnName].AppearanceCell.TextOptions.HAlignment  = item.Alignment;
                            grdAccountingView.Columns[item.ColumnName].UnboundType = item.ColumnType;
                            grdAccountingView.Columns[item.ColumnName].ColumnEdit = item.RepositoryControl;
                            grdAccountingView.Columns[item.ColumnName].ToolTip = item.ToolTip;
                            // AllowEdit from the item is ignored here; each visible listed column
                            // becomes non-editable regardless of its setting.
                            grdAccountingView.Columns[item.ColumnName].OptionsColumn.AllowEdit = false;
                            grdAccountingView.Columns[item.ColumnName].DisplayFormat.FormatString = item.DisplayFormat;
                            // A summary is attached only when the item is flagged, using its
                            // SummaryType.
                            if (item.IsSummnary)
                            {
                                grdAccountingView.Columns[item.ColumnName].SummaryItem.SummaryType = item.SummaryType;
                            }
                        }
                        else
                            this.grdAccountingView.Columns[item.ColumnName].Visible = false;
                    }
                }               

            }
        }
        /// <summary>
        /// Renumbers the rows and pushes a total into the master view; for 3 rows with AmountOC 10,
        /// 20 and null, column 0 becomes 1, 2, 3 and TotalAmountOC becomes 30.
        /// </summary>
        protected override void CalculateGridMasterAfterDeletedRow()
        {
            decimal totalAmountOC = 0;
            // The data source is refreshed first, so that RowCount and cell values reflect the
            // current binding before the rows are renumbered.
            grdAccounting.RefreshDataSource();

            // rowIndex is stepped back only while it is above 1, so it never falls below 1 here.
            if (rowIndex > 1)
            {
                rowIndex--;
            }
            for (int i = 0; i < grdAccountingView.RowCount; i++)
            {
                object obj = grdAccountingView.GetRowCellValue(i, "AmountOC");

                // Writes the 1-based position into whatever column sits at index 0.
                grdAccountingView.SetRowCellValue(i, grdAccountingView.Columns[0], i + 1);

                if (obj != null)
                    totalAmountOC += (decimal)obj;
            }

            // Only row 0 of gridViewMaster receives the total.
            gridViewMaster.SetRowCellValue(0, "TotalAmountOC", totalAmountOC);

        }

        private void ExportButton_Click(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Loads lookups and an empty view first, then reloads by KeyValue when one is known, then
        /// sets which controls are enabled by mode.
        /// </summary>
        protected override void InitData()
        {
            // The parameterless Display runs before any keyed Display, so lookups are filled even
            // for a new batch.
            _managementEmailPresenter.Display();

            if (MasterBindingSource != null)
            {
                try
                {                    //load du lieu len form theo Master BingdingSource
                    // Takes column index 1 of the current master row as the key; if reading it
                    // throws, KeyValue keeps its earlier value.
                    KeyValue = ((DataRowView)MasterBindingSource.Current)[1].ToString();
                }
                catch (Exception)
                { }
            }
            // A non-numeric KeyValue makes Int32.Parse throw here, because no handler surrounds
            // this call.
            if (!string.IsNullOrEmpty(KeyValue))
            {
                _managementEmailPresenter.Display(Int32.Parse(KeyValue));
            }
            
            txtManagementName.Focus();
            tempCode = this.RefNo;
           
            // Edit mode makes the batch read-only and allows only re-sending, while Insert mode
            // disables both the re-send button and the save-edits button.
            if (ActionMode == ActionModeVoucherEnum.Edit)
            {
                txtManagementName.Enabled = false;
                lookUpEditEmail.Enabled = false;
                createDate.Enabled = false;
                lookUpEditGroup.Enabled = false;
                cmdAddCus.Enabled = false;
                barButtonSaveItem.Enabled = false;
                cmdReSend.Enabled = true;
                checkBox1.Enabled = false;
            }
            else {
                cmdReSend.Enabled = false;
                simpleButton1.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: first a non-empty name, then a
        /// chosen sender, then at least one ticked recipient.
        /// </summary>
        protected override bool ValidData()
        {
            var caption = ResourceHelper.GetResourceValueByName("ResDetailContent");
            if (String.IsNullOrEmpty(ManagementEmailName))
            {
                XtraMessageBox.Show("Bạn chưa nhập tên Email!", caption, MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                txtManagementName.Focus();
                return false;
            }
            else
            {
                // EmailID reads an empty lookup as 0, so a missing selection is caught here.
                if (EmailID.ToString().Equals("0"))
                {
                    XtraMessageBox.Show("Bạn chưa chọn Email!", caption, MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                    lookUpEditEmail.Focus();
                    return false;
                }
                else
                {
                    // Uses the same row range as Details, so a tick on the final row handle is not
                    // counted.
                    if (!Check_BarCode())
                    {
                        XtraMessageBox.Show("Bạn phải chọn người nhận!", caption, MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true at the first ticked row among handles 0 to RowCount-2, and false when none
        /// of them are ticked or the grid has one row or fewer.
        /// </summary>
        private bool Check_BarCode() {
            bool Gui = false;
            for(int i = 0; i < grdAccountingView.RowCount-1;i++){
                Gui  = (bool) grdAccountingView.GetRowCellValue(i, "Barcode");
                if (Gui)
                {                   
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the string from insert in Insert mode, "OK" after a successful update in Edit
        /// mode, and "" when the call fails, returns false, or the mode is neither of these.
        /// </summary>
        protected override string SaveData()
        {
            var insert = "";
            var schemaBLL = new ManagementEmailLogic();
            ManagementEmailModel emailModel = new ManagementEmailModel();
            emailModel.ManagementEmailName = ManagementEmailName;
            emailModel.RefDate = RefDate;
            emailModel.EmailID = EmailID;
            emailModel.UserID = GlobalVariable.LoginID;
            // Details reads the grid at this point, so only rows ticked at save time go into the
            // model.
            emailModel.Details = Details;
            // The model stores the checkbox as an integer: 1 when checked and 0 otherwise.
            if (checkBox1.Checked) {
                emailModel.OptionID = 1;
            }else{
                emailModel.OptionID = 0;
            }
            
            if (ActionMode == ActionModeVoucherEnum.Insert)
            {
                    try
                    {
                        // The form is disabled with a wait cursor for the length of the call, and
                        // the finally block restores it even when insert throws.
                        Enabled = false;
                        UseWaitCursor = true;
                        Cursor.Current = Cursors.WaitCursor;
                        // After a successful insert, the group picker, add button and checkbox are
                        // locked and the tick column is made read-only, so the batch that was sent
                        // can no longer be changed.
                        insert = schemaBLL.insert(emailModel);
                        tempCode = RefNo;
                        lookUpEditGroup.Enabled = false;
                        cmdAddCus.Enabled = false;
                        checkBox1.Enabled = false;

                        grdAccountingView.Columns[0].Width = 10;
                        grdAccountingView.Columns[0].OptionsColumn.AllowEdit = false;

                        // Every ticked row is marked "Đang gửi" in the grid only; the status is not
                        // read back from the store here.
                        for (int i = 0; i < grdAccountingView.RowCount; i++)
                        {
                            if (true.Equals(grdAccountingView.GetRowCellValue(i, "Barcode")))
                                grdAccountingView.SetRowCellValue(i, grdAccountingView.Columns["Status"], "Đang gửi");
                        }
                    }
                    catch
                    {
                        XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                            ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        Enabled = true;
                        UseWaitCursor = false;
                    }
            }

            // An update needs KeyValue to be an integer, because Int32.Parse sits outside the try
            // block and a bad value throws before the form is re-enabled.
            if (ActionMode == ActionModeVoucherEnum.Edit)
            {
                Enabled = false;
                UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                emailModel.ManagementEmailID = Int32.Parse(KeyValue);
                try
                {
                    // update reports success as a bool, and only true is turned into the "OK"
                    // result.
                    if (schemaBLL.update(emailModel))
                    {
                        insert = "OK";
                    }
                }
                catch
                {
                    XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                        ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    Enabled = true;
                    UseWaitCursor = false;
                }
            }
            // In Insert mode this holds whatever insert returned; an error message has already
            // been shown when the call threw.
            return insert;

        }

        protected override void DeleteVoucher()
        {
        }

       

        /// <summary>
        /// In Edit mode, an email change on a row whose status is neither "Lỗi" nor "Chưa gửi" is
        /// reverted to the stored address. Ticking a row whose GroupID reads as 0 deletes the
        /// selected rows.
        /// </summary>
        protected override void GridAccountingCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (ActionMode == ActionModeVoucherEnum.Edit)
            {
                try
                {
                    ManagementEmailLogic logic = new ManagementEmailLogic();
                    ManagementEmailDetailModel model = (ManagementEmailDetailModel)grdAccountingView.GetRow(e.RowHandle);
                    // Convert.ToString turns a null cell into an empty string, so a row with no
                    // status takes the revert path.
                    String status = Convert.ToString(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["Status"]));
                    Int64 detailID = Convert.ToInt64(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["ManagementEmailDetailID"]));

                    // Fetches the stored detail row by its ManagementEmailDetailID, and d.Rows[0]
                    // is compared against the edited value.
                    DataTable d = logic.getEmailDetailByID(detailID);
                    // The stored Email is compared as an object against the new text; when the two
                    // match, nothing is written back.
                    if (e.Column.FieldName == "Email" && !Convert.ToString(e.Value).Equals((d.Rows[0]["Email"]))) 
                    {
                        if (status.Equals("Lỗi") || status.Equals("Chưa gửi"))
                        {

                        }
                        else
                        {
                            // Writing the cell raises this handler again, but then the value
                            // equals the stored one and the branch is skipped.
                            grdAccountingView.SetRowCellValue(e.RowHandle, grdAccountingView.Columns["Email"], d.Rows[0]["Email"]);
                        }
                    }

                }
                catch
                {
                    // Any exception in the edit path, such as an empty result from
                    // getEmailDetailByID, deletes the selected rows.
                    grdAccountingView.DeleteSelectedRows();
                }
            }

            // This check runs in every mode, after the edit-mode block.
            if (e.Column.FieldName == "Barcode")
            {
                // A null GroupID converts to 0, so rows without a group are treated the same as
                // group 0.
                Int64 groupID = Convert.ToInt64(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["GroupID"]));
                if (groupID == 0) 
                {
                    grdAccountingView.DeleteSelectedRows();
                }
            }


        }

        private void textEdit2_EditValueChanged(object sender, EventArgs e)
        {

        }

        protected override bool grdAccountingViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {            
            return false;
        }

        /// <summary>
        /// Rebuilds the recipient list from the current grid rows plus the members of the chosen
        /// group, then rebinds and re-lays out the grid in the same way as the Details setter.
        /// </summary>
        private void cmdAddCus_Click(object sender, EventArgs e)
        {
            IList<ManagementEmailDetailModel> details = new List<ManagementEmailDetailModel>();
            // Existing rows are copied without ManagementEmailID or ManagementEmailDetailID, so
            // those IDs are not carried into the rebuilt list.
            if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
            {
                for (int i = 0; i < grdAccountingView.RowCount; i++)
                {
                    ManagementEmailDetailModel model = (ManagementEmailDetailModel)grdAccountingView.GetRow(i);
                    if (model != null)
                    {
                        var entity = new ManagementEmailDetailModel
                        {
                            CustomerName = model.CustomerName,
                            PhoneNumber = model.PhoneNumber,
                            Email = model.Email,
                            GroupID = model.GroupID,
                            GroupName = model.GroupName,
                            Status = model.Status,
                            ErrorCode = model.ErrorCode                         
                        };

                        details.Add(entity);
                    }
                }
            }
            // A null or empty group selection skips the lookup, and the grid is simply rebuilt
            // from the existing rows.
            if (!String.IsNullOrEmpty((lookUpEditGroup.EditValue ?? "").ToString()))
            {
                GroupLogic logic = new GroupLogic();
                // Round-trips EditValue through a string before converting it to Int64, so a
                // non-numeric value throws here.
                DataTable t = logic.getGroupDetail(Convert.ToInt64(lookUpEditGroup.EditValue.ToString()));
                if (t != null)
                {
                    for (int i = 0; i < t.Rows.Count; i++)
                    {
                        var entity = new ManagementEmailDetailModel
                        {
                            CustomerName = (t.Rows[i]["CustomerName"]).ToString(),
                            PhoneNumber = (t.Rows[i]["PhoneNumber"]).ToString(),
                            Email = (t.Rows[i]["Email"]).ToString(),
                            GroupID = Convert.ToInt64((t.Rows[i]["GroupID"]).ToString()),
                            GroupName = (t.Rows[i]["GroupName"]).ToString(),
                            Status = "Chưa gửi"
                        };

                        // A member is appended only when the scan reaches a row whose GetRow is
                        // null before any row with the same name, phone and email; a match stops
                        // the scan and the member is skipped.
                        for (int j = 0; j < grdAccountingView.RowCount; j++)
                        {
                            ManagementEmailDetailModel model = (ManagementEmailDetailModel)grdAccountingView.GetRow(j);
                            if (model != null)
                            {
                                // All three fields must be equal for a match; two rows with the
                                // same email but different phones do not match.
                                if (entity.CustomerName == model.CustomerName && entity.PhoneNumber == model.PhoneNumber && entity.Email == model.Email)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // The break keeps a member from being added more than once in a
                                // single scan.
                                details.Add(entity);
                                break;
                            }
                        }

                    }
                }
            }

            // details is never null here, so the fallback list is not used.
            this.bindingSourceDetail.DataSource = details ?? new List<ManagementEmailDetailModel>();
            grdAccountingView.PopulateColumns(details);

            // Unlike the Details setter, STT is visible here, and the other columns sit two
            // positions further right.
            var columnCollection = new List<XtraColumn>
                {
                 new XtraColumn{
                         ColumnName="STT",
                         ColumnVisible=true,
                         ColumnWith=80,
                         ColumnCaption="STT",
                         ColumnPosition=1,         
                         AllowEdit=false,
                                                       
                      },
                  new XtraColumn{
                         ColumnName="CustomerName",
                         ColumnVisible=true,
                         ColumnWith=120,         
                         ColumnCaption="Họ và tên",
                         ColumnPosition=3,
                         AllowEdit=false,
                         Alignment=HorzAlignment.Default,
                         ColumnType=UnboundColumnType.String,
                      },
                   new XtraColumn{
                         ColumnName="PhoneNumber",
                         ColumnVisible=true,
                         ColumnWith=150,         
                         ColumnCaption="Số điện thoại",
                         ColumnPosition=4,
                         Alignment=HorzAlignment.Default,  
                         AllowEdit=false,
                                                  
                      },
                   new XtraColumn{
                         ColumnName="Email",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Địa chỉ email",
                         ColumnPosition=5,
                         Alignment=HorzAlignment.Default,  
                         AllowEdit=true,
                                                 
                      },
                   new XtraColumn{
                         ColumnName="GroupName",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Nhóm khách hàng",
                         ColumnPosition=6,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,                         
                      },
                  new XtraColumn{
                         ColumnName="Status",
                         ColumnVisible=true,
                         ColumnWith=100,         
                         ColumnCaption="Trạng thái gửi",
                         ColumnPosition=7,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,
                         
                      },
                   new XtraColumn{
                         ColumnName="ErrorCode",
                         ColumnVisible=true,
                         ColumnWith=200,         
                         ColumnCaption="Mô tả",
                         ColumnPosition=8,
                         Alignment=HorzAlignment.Default,
                         AllowEdit=false,
                         
                      },

                   new XtraColumn{
                         ColumnName="ManagementEmailDetailID",
                         ColumnVisible=false,
                         ColumnPosition=6,
                      },
                   new XtraColumn{
                         ColumnName="ManagementEmailID",
                         ColumnVisible=false,
                         ColumnPosition=6,
                      },
                   new XtraColumn{
                         ColumnName="GroupID",
                         ColumnVisible=false,
                         ColumnPosition=7,
                      },

                };
            this.LoadGridLayout();
            // Runs in every mode, so the new row set is renumbered and TotalAmountOC is
            // recomputed.
            this.CalculateGridMasterAfterDeletedRow();
            BusinessExtension.InitGridLayout(grdAccountingView, columnCollection);
            this.SetNumericFormatControl(this.grdAccountingView, false);
            this.grdAccountingView.OptionsView.ShowFooter = true;
            this.grdAccountingView.OptionsView.ColumnAutoWidth = true;
        }

        #endregion

        #region IManagementEmailView Members

        public int UserID
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public DateTime RefDate
        {
            get
            {
                // An empty date editor converts to DateTime.MinValue, not null.
                return Convert.ToDateTime(createDate.EditValue);
            }
            set
            {
                createDate.EditValue = value;
            }
        }

        public int ManagementEmailID
        {
            get
            {
                return managementEmailID;
            }
            set
            {
                managementEmailID = value;
            }
        }

        public String ManagementEmailName
        {
            get
            {
                return txtManagementName.Text;
            }
            set
            {
                txtManagementName.Text = value;
            }
        }

        /// <summary>
        /// The getter reads the lookup's EmailID value. The setter reloads both the sender list and
        /// the group list, selects the given sender and clears the group choice.
        /// </summary>
        public int EmailID
        {
            get
            {
                // A null EditValue converts to 0, which ValidData treats as no sender chosen.
                return Convert.ToInt32(lookUpEditEmail.EditValue);
            }
            set
            {
                // The sender list is fetched again on each assignment, so the lookup reflects the
                // store at that moment.
                CommonLogic logic = new CommonLogic();
                DataTable t = logic.getEmails();
                lookUpEditEmail.Properties.DataSource = t;
                lookUpEditEmail.Properties.PopulateColumns();
                var lstColumnCollection = new List<XtraColumn>
                {  
                      new XtraColumn{
                        ColumnName="EmailID",
                        ColumnVisible=false,
                      },
                      new XtraColumn{
                        ColumnName="EmailName",
                        ColumnCaption="Chọn email",
                        ColumnPosition=1,
                        ColumnVisible=true,
                        ColumnWith=200
                      },
                      new XtraColumn{
                        ColumnName="FromEmail",
                        ColumnCaption="Người gửi",
                        ColumnPosition=2,
                        ColumnVisible=true,
                        ColumnWith=100
                     }

                };
                foreach (XtraColumn column in lstColumnCollection)
                {
                    if (column.ColumnVisible)
                    {
                        lookUpEditEmail.Properties.Columns[column.ColumnName].Caption = column.ColumnCaption;
                        // SortColumnIndex is overwritten for each visible column, so the last one
                        // wins; here FromEmail sets it to 2.
                        lookUpEditEmail.Properties.SortColumnIndex = column.ColumnPosition;
                    }
                    else
                    {
                        lookUpEditEmail.Properties.Columns[column.ColumnName].Visible = false;
                    }
                }
                lookUpEditEmail.Properties.DisplayMember = "EmailName";
                lookUpEditEmail.Properties.ValueMember = "EmailID";
                lookUpEditEmail.Properties.NullText = string.Empty;
                lookUpEditEmail.Properties.ShowFooter = false;
                // The value is assigned after DataSource, DisplayMember and ValueMember are set,
                // so the lookup can resolve it to a display name.
                lookUpEditEmail.EditValue = value;

                // A failure while loading groups is swallowed, which leaves the group lookup in
                // whatever state it had reached; the sender selection above is not affected.
                try {

                    GroupLogic glogic = new GroupLogic();
                    DataTable gt = glogic.getGroup(GlobalVariable.LoginID);
                    lookUpEditGroup.Properties.DataSource = gt;
                    lookUpEditGroup.Properties.PopulateColumns();
                    var lstColumnCollection1 = new List<XtraColumn>
                {  
                      new XtraColumn{
                        ColumnName="GroupID",
                        ColumnVisible=false,
                      },
                      new XtraColumn{
                        ColumnName="Description",
                        ColumnVisible=false,
                      },
                     new XtraColumn{
                        ColumnName="RefDate",
                        ColumnVisible=false,
                      },
                     new XtraColumn{
                        ColumnName="STT",
                        ColumnVisible=false,
                      },
                     new XtraColumn{
                        ColumnName="GroupName",
                        ColumnCaption="Nhóm khách hàng",
                        ColumnPosition=1,
                        ColumnVisible=true,
                        ColumnWith=200
                     }

                };
                    foreach (XtraColumn column in lstColumnCollection1)
                    {
                        if (column.ColumnVisible)
                        {
                            lookUpEditGroup.Properties.Columns[column.ColumnName].Caption = column.ColumnCaption;
                            lookUpEditGroup.Properties.SortColumnIndex = column.ColumnPosition;
                        }
                        else
                        {
                            lookUpEditGroup.Properties.Columns[column.ColumnName].Visible = false;
                        }
                    }
                    lookUpEditGroup.Properties.DisplayMember = "GroupName";
                    lookUpEditGroup.Properties.ValueMember = "GroupID";
                    lookUpEditGroup.Properties.NullText = string.Empty;
                    lookUpEditGroup.Properties.ShowFooter = false;
                    // Clearing the group on each EmailID assignment means cmdAddCus_Click finds no
                    // group until the user picks one.
                    lookUpEditGroup.EditValue = null;
                }
                catch
                {        
                }

            }
        }

        /// <summary>
        /// Maps straight onto the checkbox; SaveData reads checkBox1 directly and converts it to 1
        /// or 0.
        /// </summary>
        public Boolean OptionID
        {
            get
            {
                return checkBox1.Checked;
            }
            set
            {
                checkBox1.Checked = value;
            }
        }

        #endregion

        /// <summary>
        /// Needs at least one ticked row, then passes the ticked detail IDs to update_status as a
        /// single string.
        /// </summary>
        private void cmdReSend_Click(object sender, EventArgs e)
        {
            if (Check_BarCode() == false)
            {
                var caption = ResourceHelper.GetResourceValueByName("ResDetailContent");
                XtraMessageBox.Show("Bạn phải chọn người nhận!", caption, MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
            }
            else {
                var schemaBLL = new ManagementEmailLogic();
                string detail_id = "";

                // Uses the same row range as Check_BarCode, so the last row handle is never
                // included.
                for (int i = 0; i < grdAccountingView.RowCount - 1; i++) {
                    bool Gui = (bool)grdAccountingView.GetRowCellValue(i, "Barcode");
                    if (Gui)
                    {
                        // Each ID is wrapped in single quotes and followed by a comma; IDs 12 and
                        // 15 give "'12','15',".
                        detail_id += "'"+ grdAccountingView.GetRowCellValue(i, grdAccountingView.Columns["ManagementEmailDetailID"]) + "'"+",";
                    }
                }
                
                if (!detail_id.Equals("")) {
                    // Drops the trailing comma, so "'12','15'," becomes "'12','15'".
                    detail_id = detail_id.Substring(0, detail_id.Length - 1);
                    try
                    {
                        // The success message appears only when update_status returns true; a
                        // false result shows nothing.
                        if (schemaBLL.update_status(detail_id))
                        {
                            MessageBox.Show("Gửi thành công", "Thông báo");
                        }
                    }
                    catch
                    {
                        XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                            ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Collects rows whose status is "Lỗi" or "Chưa gửi", whatever their tick state, and saves
        /// them through update_email with their detail IDs.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                var schemaBLL = new ManagementEmailLogic();
                IList<ManagementEmailDetailModel> details = new List<ManagementEmailDetailModel>();
                if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
                {
                    // Skips the final row handle, as the other row loops in this form do.
                    for (int i = 0; i < grdAccountingView.RowCount - 1; i++)
                    {
                        String status = Convert.ToString(grdAccountingView.GetRowCellValue(i, grdAccountingView.Columns["Status"]));
                        // Rows with any other status, including an empty one, are left out of the
                        // save.
                        if (status.Equals("Lỗi") || status.Equals("Chưa gửi"))
                        {
                            var model = (ManagementEmailDetailModel)grdAccountingView.GetRow(i);
                            if (model != null)
                            {
                                // Unlike Details, this copy keeps ManagementEmailDetailID, so each
                                // saved row can be matched to its stored detail.
                                var entity = new ManagementEmailDetailModel
                                {
                                    ManagementEmailDetailID = model.ManagementEmailDetailID,
                                    ManagementEmailID = model.ManagementEmailID,
                                    CustomerName = model.CustomerName,
                                    PhoneNumber = model.PhoneNumber,
                                    Email = model.Email,
                                    GroupID = model.GroupID,
                                    ErrorCode = model.ErrorCode

                                };

                                details.Add(entity);
                            }
                        }
                    }
                }
                // update_email is called even when no row qualified, so an empty list can be
                // passed.
                if (schemaBLL.update_email(details))
                {
                    MessageBox.Show("Lưu lại thành công", "Thông báo");
                }
            }
            catch
            {
                XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                    ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the selected sender account in FrmEmailDetail as a modal editor. An empty lookup
        /// opens it with key "0", and any exception is swallowed.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try {
                // A null EditValue converts to 0, so the detail form is given KeyValue "0".
                int emailID = Convert.ToInt32(lookUpEditEmail.EditValue);
                FrmEmailDetail frm = new FrmEmailDetail();
                frm.KeyValue = emailID.ToString();
                frm.ActionMode = ActionModeEnum.Edit;
                frm.ShowDialog();
            }catch{
            }
        }
  } 
}

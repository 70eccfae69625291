/*
 * Drives a detail form for an SMS send batch: a name, a creation date, an SMS chosen from a
 * lookup, and a recipient grid whose tick column ("Barcode") marks who receives it. InitData loads
 * through ManagementSmsPresenter and then branches on ActionMode: in Insert the header and group
 * picker are editable, while in Update they are locked and only the resend and save-list buttons
 * act on stored rows. cmdAddCus_Click merges members of the chosen customer group into the grid,
 * ValidData checks name, SMS and at least one tick, and SaveData passes the ticked rows to
 * ManagementSmsLogic. The grid is the shared state: several methods read its tick, "Status" and
 * "ManagementSmsDetailID" columns, and the status texts "Chưa gửi" and "Lỗi" decide which rows may
 * still be edited or saved again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.SqlServer.Server;
using PelraTo.Application.Presenter.Dictionary;
using PelraTo.Application.Presenter.Dictionary.ManagementUnit;
using PelraTo.Application.Session;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Model;
using PelraTo.Application.WindowsForm.Resources;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using CyraTia.Enum;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.WindowsForm.Code;
using DataTable = System.Data.DataTable;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.BusinessLogic;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public partial class FrmManagementSmsDetail : FrmXtraBaseVoucherDetail, IManagementSmsView
    {
        /// <summary>
        /// Created in the constructor with this form as its view; InitData calls its two Display
        /// overloads to load the form.
        /// </summary>
        private readonly ManagementSmsPresenter _managementSmsPresenter;
        /// <summary>
        /// Backing field for UserID only; SaveData takes the user id from
        /// Session.GlobalVariable.LoginID, not from here.
        /// </summary>
        int _userID;
        /// <summary>
        /// Backing field for ManagementSmsID; SaveData sets the record id from KeyValue, not from
        /// this field.
        /// </summary>
        int _ManagementSmsID;
        private DataTable table_export;
        /// <summary>
        /// Replaced with a new GridChecMarks each time LoadGridLayout runs with a non-null
        /// ColumnsCollection; it is given the "Barcode" field name that every tick check in this
        /// form reads.
        /// </summary>
        private GridChecMarks selection;
        /// <summary>
        /// Holds a copy of RefNo, taken in InitData and again after a successful insert.
        /// </summary>
        string tempCode = "";

        #region Constructor and Destructor

        public FrmManagementSmsDetail()
        {
            // InitializeComponent must run first so the controls and inherited toolbar items exist
            // before the presenter is built and the toolbar is adjusted.
            InitializeComponent();
            _managementSmsPresenter = new ManagementSmsPresenter(this);
            // Printing is hidden for this form and the save toolbar button is recaptioned "Gửi"
            // (send).
            barButtonPrintItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barButtonSaveItem.Caption = "Gửi";
        }

        #endregion

        #region Methods - Chi tiết
        /// <summary>
        /// Recipient rows for saving: the getter returns fresh copies of the ticked grid rows only,
        /// and the setter rebinds the grid and rebuilds its column layout.
        /// </summary>
        public IList<ManagementSmsDetailModel> Details
        {
            get
            {
                List<ManagementSmsDetailModel> returnValues = new List<ManagementSmsDetailModel>();
                // With no data source or no rows the getter returns an empty list, never null.
                if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
                {
                    // The loop stops at RowCount - 1, so the last row handle is never read; for
                    // example with 4 rows only handles 0 to 2 are checked. Check_BarCode uses the
                    // same bound, so ValidData's tick check and what Details copies cover the same
                    // rows.
                    for (int i = 0; i < grdAccountingView.RowCount - 1; i++)
                    {
                        // The cell is cast straight to bool, so every scanned row must hold a bool
                        // in its tick cell; a null there would throw.
                        if ((bool)grdAccountingView.GetRowCellValue(i, "Barcode"))
                        {
                            // Each copy carries only ids, name, phone, email, group and error
                            // text; Status and GroupName are not copied, and the phone is passed
                            // through CommonFunction.standardizeMobileNumber, so the saved number
                            // is that standardized form rather than the grid text as typed.
                            ManagementSmsDetailModel _model = (ManagementSmsDetailModel)grdAccountingView.GetRow(i);
                            if (_model != null)
                            {
                                ManagementSmsDetailModel _newModel = new ManagementSmsDetailModel
                                {
                                    ManagementSmsID = _model.ManagementSmsID,
                                    CustomerName = _model.CustomerName,
                                    PhoneNumber = CommonFunction.standardizeMobileNumber( _model.PhoneNumber),
                                    Email = _model.Email,
                                    GroupID = _model.GroupID,
                                    ErrorCode = _model.ErrorCode
                                };
                                returnValues.Add(_newModel);
                            }
                        }

                    }
                   
                }
                return returnValues;
            }
            set
            {
                // A null value binds an empty list so the grid still has a data source to show.
                bindingSourceDetail.DataSource = value ?? new List<ManagementSmsDetailModel>();
                grdAccountingView.PopulateColumns(value);



                // Column definitions applied by InitGridLayout at the end; the Vietnamese captions
                // mean name, phone, email, customer group, send status and description, only
                // PhoneNumber is marked editable, and the three id columns stay hidden.
                List<XtraColumn> lstColumn = new List<XtraColumn>()
                {
                    new XtraColumn
                    {
                        ColumnName = "STT",
                        ColumnVisible =false ,
                        ColumnWith=80,ColumnCaption="STT",ColumnPosition=1,AllowEdit =false
                    },

                    new XtraColumn
                    {
                        ColumnName = "CustomerName",
                        ColumnVisible =true,
                        ColumnWith=120,ColumnCaption="Họ và tên",ColumnPosition=1,AllowEdit =false,Alignment=DevExpress.Utils.HorzAlignment.Default,ColumnType=DevExpress.Data.UnboundColumnType.String
                    },

                    new XtraColumn
                    {
                        ColumnName = "PhoneNumber",
                        ColumnVisible =true,
                        ColumnWith=150,ColumnCaption="Số điện thoại",ColumnPosition=2,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit=true
                    },

                    new XtraColumn
                    {
                        ColumnName = "Email",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Địa chỉ email",ColumnPosition=3,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                    new XtraColumn
                    {
                        ColumnName = "GroupName",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Nhóm khách hàng",ColumnPosition=4,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                    new XtraColumn
                    {
                        ColumnName = "Status",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Trạng thái gửi",ColumnPosition=5,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                     new XtraColumn
                    {
                        ColumnName = "ErrorCode",
                        ColumnVisible =true,
                        ColumnWith=200,ColumnCaption="Mô tả",ColumnPosition=6,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                     new XtraColumn
                    {
                        ColumnName = "ManagementSmsDetailID",
                        ColumnVisible =false,
                        ColumnPosition=7
                    },

                     new XtraColumn
                    {
                        ColumnName = "ManagementSmsID",
                        ColumnVisible =false,
                        ColumnPosition=8
                    },

                     new XtraColumn
                    {
                        ColumnName = "GroupID",
                        ColumnVisible =false,
                        ColumnPosition=9
                    }
                };
                // LoadGridLayout styles from the inherited ColumnsCollection, not from lstColumn,
                // and recreates the tick column before InitGridLayout applies lstColumn.
                LoadGridLayout();
                // Only in Insert mode are rows renumbered and the master total recomputed at bind
                // time; cmdAddCus_Click does this after every merge regardless of mode.
                if (ActionMode == ActionModeVoucherEnum.Insert)
                {
                     CalculateGridMasterAfterDeletedRow();
                }
                
                grdAccountingView.InitGridLayout(lstColumn);
                SetNumericFormatControl(grdAccountingView);
                // The footer is turned on so the row-count summary that LoadGridLayout puts on the
                // position-1 column can be seen.
                grdAccountingView.OptionsView.ShowFooter = true;
                grdAccountingView.OptionsView.ColumnAutoWidth = true;
            }
        }

        /// <summary>
        /// Applies the inherited ColumnsCollection to grdAccountingView; when that collection is
        /// null it does nothing at all, including not creating the tick column.
        /// </summary>
        private void LoadGridLayout()
        {
            if (ColumnsCollection != null)
            {
                // Adds the tick column keyed "Barcode" that Details, Check_BarCode, SaveData and
                // the button handlers read back.
                selection = new GridChecMarks(grdAccountingView, DevExpress.Utils.HorzAlignment.Center, "Barcode", "  ");

                grdAccountingView.OptionsBehavior.Editable = true;
                // The first grid column is narrowed to 10 and made editable; SaveData sets the
                // same width and turns its editing off after an insert.
                grdAccountingView.Columns[0].Width = 10;
                grdAccountingView.Columns[0].OptionsColumn.AllowEdit = true;
                #region Mapping GridMasterView
                // Columns named in ColumnsCollection but absent from the grid are skipped without
                // error.
                foreach (XtraColumn col in ColumnsCollection)
                {
                    if (grdAccountingView.Columns[col.ColumnName] != null)
                    {
                        if (col.ColumnVisible == true)
                        {
                            grdAccountingView.Columns[col.ColumnName].Caption = col.ColumnCaption;
                            grdAccountingView.Columns[col.ColumnName].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                            grdAccountingView.Columns[col.ColumnName].VisibleIndex = col.ColumnPosition;
                            grdAccountingView.Columns[col.ColumnName].Width = col.ColumnWith;
                            grdAccountingView.Columns[col.ColumnName].AppearanceCell.TextOptions.HAlignment = col.Alignment;
                            grdAccountingView.Columns[col.ColumnName].UnboundType = col.ColumnType;
                            grdAccountingView.Columns[col.ColumnName].ColumnEdit = col.RepositoryControl;
                            grdAccountingView.Columns[col.ColumnName].ToolTip = col.ToolTip;
                            // Every visible mapped column is made read-only here, whatever the
                            // definition's own AllowEdit holds.
                            grdAccountingView.Columns[col.ColumnName].OptionsColumn.AllowEdit = false;
                            grdAccountingView.Columns[col.ColumnName].DisplayFormat.FormatString = col.DisplayFormat;

                            if (col.IsSummnary)
                            {
                                grdAccountingView.Columns[col.ColumnName].SummaryItem.SummaryType = col.SummaryType;
                             }
                            // The column placed at position 1 always gets a row count in its
                            // footer, overriding any summary type set just above; for example 12
                            // rows show "Số dòng = 12".
                            if (col.ColumnPosition == 1)
                            {
                                grdAccountingView.Columns[col.ColumnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                grdAccountingView.Columns[col.ColumnName].SummaryItem.DisplayFormat = "Số dòng = {0:n0}";
                                
                            }

                        }
                        else
                            grdAccountingView.Columns[col.ColumnName].Visible = false;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Renumbers the grid rows and writes the sum of their "AmountOC" cells into the master
        /// view's "TotalAmountOC" cell; in this form it runs after binding in Insert mode and after
        /// each group merge.
        /// </summary>
        protected override void CalculateGridMasterAfterDeletedRow()
        {
            decimal _total = 0;
            // The data source is refreshed first so RowCount reflects the rebound list before rows
            // are numbered.
            grdAccounting.RefreshDataSource();
            // The inherited rowIndex counter steps back by one but never goes below 1.
            if (rowIndex > 1)
            {
                rowIndex--;
            }
            for (int i = 0; i < grdAccountingView.RowCount; i++)
            {
                object obj = grdAccountingView.GetRowCellValue(i, "AmountOC");
                // Column 0 receives a 1-based sequence number, so three rows read 1, 2, 3 after
                // each call.
                grdAccountingView.SetRowCellValue(i, grdAccountingView.Columns[0], i + 1);
                // Null amounts are skipped: rows with AmountOC 10, null and 20 give a total of 30;
                // a non-null value must be a decimal for the cast to succeed.
                if (obj != null)
                    _total += (decimal)obj;
            }
            // Only row 0 of gridViewMaster is written.
            gridViewMaster.SetRowCellValue(0, "TotalAmountOC", _total);
        }
        private void ExportButton_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Method Virtual FormDetail

        /// <summary>
        /// Loads the form: an unkeyed Display first, then the stored record when a key is found,
        /// and finally enables or disables controls by ActionMode.
        /// </summary>
        protected override void InitData()
        {
            _managementSmsPresenter.Display();
            if (MasterBindingSource != null)
            {
                try
                {
                    // The key comes from the second column of the current master row; any failure
                    // here, such as no current row, is swallowed and leaves KeyValue as it was.
                    KeyValue = ((DataRowView)MasterBindingSource.Current)[1].ToString();
                }
                catch (Exception)
                { }
            }
            // int.Parse throws if KeyValue is not a whole number, and this call sits outside the
            // try above.
            if (!string.IsNullOrEmpty(KeyValue))
            {
                _managementSmsPresenter.Display(int.Parse(KeyValue));
            }
            txtManagementName.Focus();
            tempCode = RefNo;
            // An existing batch is read-only apart from the grid: name, SMS, date, group picker,
            // add button and save toolbar item are disabled, resend is enabled, and the save-list
            // button keeps its designer state.
            if (ActionMode == ActionModeVoucherEnum.Update)
            {
                txtManagementName.Enabled = false;
                lookUpEditSms.Enabled = false;
                createDate.Enabled = false;
                lookUpEditGroup.Enabled = false;
                cmdAddCus.Enabled = false;
                barButtonSaveItem.Enabled = false;
                cmdReSend.Enabled = true;
            }
            else
            {
                // In a new batch the resend and save-list buttons stay off; rows built by
                // cmdAddCus_Click carry no ManagementSmsDetailID for those buttons to use.
                cmdReSend.Enabled = false;
                simpleButton1.Enabled = false;
            }
        }

        /// <summary>
        /// Checks in order the name, the SMS choice, then at least one ticked recipient; the first
        /// failure shows a message, focuses the field where there is one, and returns false.
        /// </summary>
        protected override bool ValidData()
        {
            string caption = ResourceHelper.GetResourceValueByName("ResDetailContent");
            if (String.IsNullOrEmpty(ManagementSmsName))
            {
                XtraMessageBox.Show("Bạn chưa nhập tên SMS!",
                                   caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtManagementName.Focus();
                return false;
            }
            // SmsID turns an empty lookup into 0 through Convert.ToInt32, so 0 means nothing was
            // chosen.
            if (SmsID.ToString().Equals("0"))
            {
                XtraMessageBox.Show("Bạn chưa chọn SMS!",
                            caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lookUpEditSms.Focus();
                return false;
            }
            // Uses the same row range as Details, so passing here means a ticked row exists among
            // the rows Details copies.
            if (!Check_BarCode())
            {
                XtraMessageBox.Show("Bạn phải chọn người nhận!",
                                      caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true at the first ticked row among handles 0 to RowCount - 2; with 0 or 1 rows
        /// it always returns false.
        /// </summary>
        private bool Check_BarCode()
        {
            for (int i = 0; i < grdAccountingView.RowCount - 1; i++)
            {
                if ((bool)grdAccountingView.GetRowCellValue(i, "Barcode"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a ManagementSmsModel from the header properties and ticked Details, then inserts
        /// or updates it by ActionMode; returns the insert's result string, "OK" after a successful
        /// update, or an empty string when the call throws or returns false.
        /// </summary>
        protected override string SaveData()
        {
            string returnValues = "";
            ManagementSmsLogic _managementSmsLogic = new ManagementSmsLogic();
            ManagementSmsModel _managementSmsModel = new ManagementSmsModel();
            _managementSmsModel.ManagementSmsName = ManagementSmsName;
            _managementSmsModel.RefDate = RefDate;
            _managementSmsModel.SmsID= SmsID;
            // The user id comes from the session login, not from the UserID property.
            _managementSmsModel.UserID = Session.GlobalVariable.LoginID;
            // Details is read before any control is disabled, so it reflects the ticks at the
            // moment of saving.
            _managementSmsModel.Details = Details;
            if (ActionMode == ActionModeVoucherEnum.Insert)
            {
                try
                {
                    // The whole form is disabled and a wait cursor shown while the logic call
                    // runs; the finally block re-enables it on success and on failure.
                    Enabled = false;
                    UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    // The returned string becomes SaveData's result; if insert throws, the locking
                    // steps after it are skipped and the result stays empty.
                    returnValues = _managementSmsLogic.insert(_managementSmsModel);
                    
                    tempCode = RefNo;
                    // After the insert, the group picker, add button and tick column are locked.
                    // Every ticked row then shows "Đang gửi". This changes only the grid; nothing is
                    // written back here.
                    lookUpEditGroup.Enabled = false;
                    cmdAddCus.Enabled = false;
                    grdAccountingView.Columns[0].Width = 10;
                    grdAccountingView.Columns[0].OptionsColumn.AllowEdit = false;
                    for (int i = 0; i < grdAccountingView.RowCount; i++)
                    {
                        // true.Equals is used so a null tick cell counts as unticked instead of
                        // failing a cast.
                        if (true.Equals(grdAccountingView.GetRowCellValue(i, "Barcode")))
                            grdAccountingView.SetRowCellValue(i, grdAccountingView.Columns["Status"], "Đang gửi");
                    }
                }
                catch
                {
                    // Errors are reported with a resource message only; the exception detail is
                    // not shown.
                    XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                        ResourceHelper.GetResourceValueByName("ResDetailContent"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    Enabled = true;
                    UseWaitCursor = false;
                }
            }
           

            if (ActionMode == ActionModeVoucherEnum.Update)
            {
                // KeyValue must parse as an int here; the parse sits outside the try, so a bad key
                // throws out of SaveData.
                _managementSmsModel.ManagementSmsID = int.Parse(KeyValue);
                //Save Data.
                try
                {
                    Enabled = false;
                    UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    if (_managementSmsLogic.update(_managementSmsModel))
                    {
                        returnValues = "OK";
                    }
                }
                catch
                {
                    XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                        ResourceHelper.GetResourceValueByName("ResDetailContent"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    Enabled = true;
                    UseWaitCursor = false;
                }
            }
            return returnValues;
        }



        /// <summary>
        /// Empty override: no delete work is done for this form.
        /// </summary>
        protected override void DeleteVoucher()
        {

        }

        /// <summary>
        /// In Update mode an edited phone number is kept only for rows whose status is "Lỗi" or
        /// "Chưa gửi"; for any other status the stored number is written back. Separately, in every
        /// mode, changing the tick of a row whose GroupID is 0 deletes the selected rows.
        /// </summary>
        protected override void GridAccountingCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            
            if (ActionMode == ActionModeVoucherEnum.Update)
            {

                try
                {
                    ManagementSmsLogic _managementSmsLogic = new ManagementSmsLogic();
                    // Status and detail id are read from the edited row; a null detail id becomes
                    // 0 through Convert.ToInt64.
                    string trangthai = Convert.ToString(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["Status"]));
                    long _detailSmsID = Convert.ToInt64(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["ManagementSmsDetailID"]));
                    // The stored detail row is fetched on every cell change in Update mode, not
                    // only for phone edits.
                    DataTable table = _managementSmsLogic.getSmsDetailByID(_detailSmsID);
                    // The new text is compared with the stored phone; if the table has no rows,
                    // Rows[0] throws and the catch below runs.
                    if (e.Column.FieldName == "PhoneNumber" && !Convert.ToString(e.Value).Equals(table.Rows[0]["PhoneNumber"]))
                    {
                        if (trangthai.Equals("Lỗi") || trangthai.Equals("Chưa gửi"))
                        {
                        }
                        else
                        {
                            // Writing the stored number back changes the cell again; if that
                            // raises this handler once more, the values now match and nothing
                            // further happens.
                            grdAccountingView.SetRowCellValue(e.RowHandle, grdAccountingView.Columns["PhoneNumber"], table.Rows[0]["PhoneNumber"]);
                        }
                    }
                    
                }
                catch
                {
                    // Any failure in the lookup or comparison removes the selected rows from the
                    // grid.
                    grdAccountingView.DeleteSelectedRows();
                }
            }
            if (e.Column.FieldName == "Barcode")
            {
                if (Convert.ToInt64(grdAccountingView.GetRowCellValue(e.RowHandle, grdAccountingView.Columns["GroupID"])) == 0)
                    grdAccountingView.DeleteSelectedRows();
            }
        }



        /// <summary>
        /// Returns false without touching e or the menu.
        /// </summary>
        protected override bool grdAccountingViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {


            return false;
        }

        #endregion

        /// <summary>
        /// Bound to createDate's EditValueChanged in the designer; it does nothing.
        /// </summary>
        private void textEdit2_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Merges the members of the group chosen in lookUpEditGroup into the grid: current rows
        /// are copied first, then each group member not already present may be appended, and the
        /// grid is rebound and laid out again.
        /// </summary>
        private void cmdAddCus_Click(object sender, EventArgs e)
        {
            List<ManagementSmsDetailModel> lstdata = new List<ManagementSmsDetailModel>();
            if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
            {
                // All rows are copied here, unlike Details which stops one short; ManagementSmsID
                // and ManagementSmsDetailID are not carried over, so the rebuilt rows lack those
                // values.
                for (int i = 0; i < grdAccountingView.RowCount; i++)
                {
                    ManagementSmsDetailModel _model = (ManagementSmsDetailModel)grdAccountingView.GetRow(i);
                    if (_model != null)
                    {
                        ManagementSmsDetailModel _newModel = new ManagementSmsDetailModel
                        {
                            CustomerName = _model.CustomerName,
                            PhoneNumber = _model.PhoneNumber,
                            Email = _model.Email,
                            GroupID=_model.GroupID,
                            GroupName=_model.GroupName,
                            Status = _model.Status,
                            ErrorCode = _model.ErrorCode
                        };
                        lstdata.Add(_newModel);
                    }
                }
            }
            // An empty or null selection skips the group load and just rebinds the copied rows.
            if (!string.IsNullOrEmpty((lookUpEditGroup.EditValue ?? "").ToString()))
            {
                
                GroupLogic logic = new GroupLogic();
                // The lookup value is converted through its string form to a long; GroupID is the
                // ValueMember set for this lookup in the SmsID setter.
                DataTable dt = logic.getGroupDetail(Convert.ToInt64(lookUpEditGroup.EditValue.ToString()));
                
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        
                        // New members start with status "Chưa gửi", one of the two statuses that
                        // later allow phone edits and save-list.
                        ManagementSmsDetailModel _newModel = new ManagementSmsDetailModel
                        {
                            CustomerName = dt.Rows[i]["CustomerName"].ToString(),
                            PhoneNumber = dt.Rows[i]["PhoneNumber"].ToString(),
                            Email = dt.Rows[i]["Email"].ToString(),
                            GroupID = Convert.ToInt64(dt.Rows[i]["GroupID"].ToString()),
                            GroupName = dt.Rows[i]["GroupName"].ToString(),
                            Status = "Chưa gửi"
                        };
                        // Each member is checked against the grid's current rows, not against
                        // lstdata, so members appended earlier in this loop are not seen as
                        // duplicates.
                        for (int j = 0; j < grdAccountingView.RowCount; j++)
                        {
                            ManagementSmsDetailModel _model = (ManagementSmsDetailModel)grdAccountingView.GetRow(j);
                            if (_model != null)
                            {

                                // A match needs the same name, phone and email; on a match the
                                // member is skipped.
                                if (_newModel.CustomerName == _model.CustomerName && _newModel.PhoneNumber == _model.PhoneNumber
                                    && _newModel.Email == _model.Email)
                                {
                                        break;
                                }

                            }
                            else
                            {
                                // A member is appended only when the scan reaches a row for which
                                // GetRow returns null before any match. Example: rows A, B, then a
                                // null row; members B and C give B matched at row 1 and skipped, C
                                // appended at row 2. If every row yields a model and none matches,
                                // or the grid has no rows, the member is not appended.
                                lstdata.Add(_newModel);
                                break;
                            }

                        }

                    }
                }

            }
            // The merged list replaces the data source, so rows already shown stay and new members
            // follow them.
            bindingSourceDetail.DataSource = lstdata ?? new List<ManagementSmsDetailModel>();
            grdAccountingView.PopulateColumns(lstdata);



            // Same column set as the Details setter, but STT is visible, PhoneNumber is not
            // editable and the positions differ.
            List<XtraColumn> lstColumn = new List<XtraColumn>()
                {
                    new XtraColumn
                    {
                        ColumnName = "STT",
                        ColumnVisible =true,
                        ColumnWith=80,ColumnCaption="STT",ColumnPosition=1,AllowEdit =false
                    },
                    
                    new XtraColumn
                    {
                        ColumnName = "CustomerName",
                        ColumnVisible =true,
                        ColumnWith=120,ColumnCaption="Họ và tên",ColumnPosition=3,AllowEdit =false,Alignment=DevExpress.Utils.HorzAlignment.Default,ColumnType=DevExpress.Data.UnboundColumnType.String
                    },

                     new XtraColumn
                    {
                        ColumnName = "PhoneNumber",
                        ColumnVisible =true,
                        ColumnWith=150,ColumnCaption="Số điện thoại",ColumnPosition=4,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit=false
                    },

                    new XtraColumn
                    {
                        ColumnName = "Email",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Địa chỉ email",ColumnPosition=5,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                    new XtraColumn
                    {
                        ColumnName = "GroupName",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Nhóm khách hàng",ColumnPosition=6,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                    new XtraColumn
                    {
                        ColumnName = "Status",
                        ColumnVisible =true,
                        ColumnWith=100,ColumnCaption="Trạng thái gửi",ColumnPosition=7,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                     new XtraColumn
                    {
                        ColumnName = "ErrorCode",
                        ColumnVisible =true,
                        ColumnWith=200,ColumnCaption="Mô tả",ColumnPosition=8,Alignment=DevExpress.Utils.HorzAlignment.Default,AllowEdit =false
                    },

                     new XtraColumn
                    {
                        ColumnName = "ManagementSmsDetailID",
                        ColumnVisible =false,
                        ColumnPosition=6
                    },

                     new XtraColumn
                    {
                        ColumnName = "ManagementSmsID",
                        ColumnVisible =false,
                        ColumnPosition=6
                    },

                     new XtraColumn
                    {
                        ColumnName = "GroupID",
                        ColumnVisible =false,
                        ColumnPosition=7
                    }
                };
            LoadGridLayout();
            // Unlike the Details setter, renumbering and the master total run here in every mode.
            CalculateGridMasterAfterDeletedRow();
            grdAccountingView.InitGridLayout(lstColumn);
            SetNumericFormatControl(grdAccountingView);
            grdAccountingView.OptionsView.ShowFooter = true;
            grdAccountingView.OptionsView.ColumnAutoWidth = true;
        }


        #region Public Method

        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public DateTime RefDate
        {
            // Convert.ToDateTime turns an empty date editor into DateTime.MinValue, which SaveData
            // then passes on as RefDate.
            get { return Convert.ToDateTime(createDate.EditValue); }
            set { createDate.EditValue = value; }
        }

        public int ManagementSmsID
        {
            get { return _ManagementSmsID; }
            set { _ManagementSmsID = value; }
        }

        public string ManagementSmsName
        {
            // Reads the name box directly; ValidData rejects an empty string.
            get { return txtManagementName.Text; }
            set { txtManagementName.Text = value; }
        }

        /// <summary>
        /// The getter returns 0 when no SMS is chosen. The setter reloads the SMS list, selects the
        /// value, and also loads the customer-group picker, so the group lookup has no data until
        /// SmsID has been assigned.
        /// </summary>
        public int SmsID
        {
            get { return Convert.ToInt32(lookUpEditSms.EditValue); }
            set
            {
                CommonLogic _logic = new CommonLogic();
                // The SMS list is queried again each time the property is set.
                DataTable _objLookUpEdit = _logic.getSms();

                lookUpEditSms.Properties.DataSource = _objLookUpEdit;
                lookUpEditSms.Properties.PopulateColumns();

                #region Init Lookupedit Define Values
                // Every name listed here must be a column of the table from getSms, because
                // Columns[name] is used directly and outside any try.
                List<XtraColumn> lstLookUpColumn = new List<XtraColumn>()
                {
                    new XtraColumn
                    {
                       ColumnName = "SmsID",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                       ColumnName = "ServiceID",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                        ColumnName = "SmsName",ColumnCaption="Chọn SMS",ColumnPosition=1,ColumnVisible=true,ColumnWith=200
                    },
                    new XtraColumn
                    {
                        ColumnName = "ServiceName",ColumnCaption="Tên dịch vụ",ColumnPosition=2,ColumnVisible=true,ColumnWith=100
                    }
                };
                #endregion

                foreach (XtraColumn recordItem in lstLookUpColumn)
                {
                    if (recordItem.ColumnVisible)
                    {
                        lookUpEditSms.Properties.Columns[recordItem.ColumnName].Caption = recordItem.ColumnCaption;
                        // SortColumnIndex is overwritten by each visible column, so the last one,
                        // ServiceName at position 2, wins.
                        lookUpEditSms.Properties.SortColumnIndex = recordItem.ColumnPosition;
                    }
                    else
                    {
                        lookUpEditSms.Properties.Columns[recordItem.ColumnName].Visible = false;
                    }
                }

                // The lookup displays SmsName and stores SmsID, the value the getter converts to
                // int.
                lookUpEditSms.Properties.DisplayMember = "SmsName";
                lookUpEditSms.Properties.ValueMember = "SmsID";

                lookUpEditSms.Properties.NullText = string.Empty;

                lookUpEditSms.Properties.ShowFooter = false;
                // The value is assigned after the data source and ValueMember are set, so it is
                // matched against the loaded rows.
                lookUpEditSms.EditValue = value;
                // Any failure while loading groups is swallowed, leaving the group picker empty or
                // only partly configured.
                try
                {
                    GroupLogic logic = new GroupLogic();
                    // Groups are loaded for the logged-in user taken from the session.
                    DataTable gridData = logic.getGroup(Session.GlobalVariable.LoginID);
                    lookUpEditGroup.Properties.DataSource = gridData;
                    lookUpEditGroup.Properties.PopulateColumns();

                    #region Init Lookupedit Define Values
                    List<XtraColumn> lstLookUpColumn1 = new List<XtraColumn>()
                {
                    new XtraColumn
                    {
                        ColumnName = "GroupID",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                        ColumnName = "Description",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                        ColumnName = "RefDate",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                        ColumnName = "STT",ColumnVisible=false
                    },
                    new XtraColumn
                    {
                        ColumnName = "GroupName",ColumnCaption="Nhóm khách hàng",ColumnPosition=1,ColumnVisible=true,ColumnWith=200
                    },
                };
                    #endregion

                    foreach (XtraColumn recordItem in lstLookUpColumn1)
                    {
                        if (recordItem.ColumnVisible)
                        {
                            lookUpEditGroup.Properties.Columns[recordItem.ColumnName].Caption = recordItem.ColumnCaption;
                            lookUpEditGroup.Properties.SortColumnIndex = recordItem.ColumnPosition;
                        }
                        else
                        {
                            lookUpEditGroup.Properties.Columns[recordItem.ColumnName].Visible = false;
                        }
                    }

                    lookUpEditGroup.Properties.DisplayMember = "GroupName";
                    lookUpEditGroup.Properties.ValueMember = "GroupID";

                    lookUpEditGroup.Properties.NullText = string.Empty;

                    lookUpEditGroup.Properties.ShowFooter = false;
                    // The group picker is cleared each time SmsID is set, so cmdAddCus_Click finds
                    // no group until the user picks one.
                    lookUpEditGroup.EditValue = null;
                }
                catch
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Resends ticked recipients of a stored batch: their ManagementSmsDetailID values are
        /// joined into a quoted, comma-separated list and passed to update_status.
        /// </summary>
        private void cmdReSend_Click(object sender, EventArgs e)
        {
            if (!Check_BarCode())
            {
                string caption = ResourceHelper.GetResourceValueByName("ResDetailContent");
                XtraMessageBox.Show("Bạn phải chọn người nhận!", caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ManagementSmsLogic _logic = new ManagementSmsLogic();
                string _detail_ID = "";

                // Same row range as Check_BarCode, so once that check passed at least one id is
                // appended.
                for (int i = 0; i < grdAccountingView.RowCount - 1; i++)
                {
                    if ((bool)grdAccountingView.GetRowCellValue(i, "Barcode"))
                    {

                        // Each id is wrapped in single quotes and followed by a comma: ids 5 and 9
                        // give "'5','9',".
                        _detail_ID = _detail_ID + "'" + grdAccountingView.GetRowCellValue(i, grdAccountingView.Columns["ManagementSmsDetailID"]) + "',";
                    }
                }
                if (!_detail_ID.Equals(""))
                {
                    // The trailing comma is cut, giving "'5','9'" for the example above.
                    _detail_ID = _detail_ID.Substring(0, _detail_ID.Length - 1);
                    try
                    {
                        // A false result shows no message; only a thrown error shows the
                        // save-error message.
                        if (_logic.update_status(_detail_ID))
                        {
                            MessageBox.Show("Gửi thành công" ,"Thông báo");
                        }

                    }
                    catch
                    {
                        XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                            ResourceHelper.GetResourceValueByName("ResDetailContent"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                
            }
        }

        /// <summary>
        /// Saves every row whose status is "Lỗi" or "Chưa gửi" through update_sms, whether or not
        /// it is ticked, keeping each row's ManagementSmsDetailID.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                ManagementSmsLogic _logic = new ManagementSmsLogic();
                List<ManagementSmsDetailModel> lstdata = new List<ManagementSmsDetailModel>();
                if (grdAccountingView.DataSource != null && grdAccountingView.RowCount > 0)
                {
                    // As in Details, the last row handle is not read.
                    for (int i = 0; i < grdAccountingView.RowCount - 1; i++)
                    {

                        string trangthai = Convert.ToString(grdAccountingView.GetRowCellValue(i, grdAccountingView.Columns["Status"]));
                        // Status is compared as exact text, so any other status, such as "Đang
                        // gửi" set after an insert, leaves the row out.
                        if (trangthai.Equals("Lỗi") || trangthai.Equals("Chưa gửi"))
                        {
                            ManagementSmsDetailModel _model = (ManagementSmsDetailModel)grdAccountingView.GetRow(i);
                            if (_model != null)
                            {
                                // Unlike Details, the phone number is copied as shown, without
                                // standardizeMobileNumber.
                                ManagementSmsDetailModel _newModel = new ManagementSmsDetailModel
                                {
                                    ManagementSmsID = _model.ManagementSmsID,
                                    ManagementSmsDetailID=_model.ManagementSmsDetailID,
                                    CustomerName = _model.CustomerName,
                                    PhoneNumber = _model.PhoneNumber,
                                    Email = _model.Email,
                                    GroupID = _model.GroupID,
                                    ErrorCode=_model.ErrorCode
                                };
                                lstdata.Add(_newModel);
                            }
                        }
                    }
                }
                // update_sms is called even when no row qualified, with an empty list; a false
                // result shows no message.
                if(_logic.update_sms(lstdata))
                    MessageBox.Show("Lưu lại thành công", "Thông báo");
            }
            catch
            {
                XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"),
                    ResourceHelper.GetResourceValueByName("ResDetailContent"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the chosen SMS in FrmSmsDetail as a modal dialog in Update mode; with nothing
        /// chosen the key passed is "0", and any exception is swallowed.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                int _SmsId = Convert.ToInt32(lookUpEditSms.EditValue);
                FrmSmsDetail frm = new FrmSmsDetail();
                frm.KeyValue = _SmsId.ToString();
                frm.ActionMode = ActionModeEnum.Update;
                frm.ShowDialog();
            }
            catch
            { }
        }

        /// <summary>
        /// Wired to groupObject's Paint event in the designer; it draws nothing.
        /// </summary>
        private void groupObject_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    partial class FrmManagementSmsDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManagementSmsDetail));
            this.txtManagementName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.createDate = new DevExpress.XtraEditors.DateEdit();
            this.lookUpEditSms = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cmdAddCus = new DevExpress.XtraEditors.SimpleButton();
            this.cmdReSend = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucher)).BeginInit();
            this.groupVoucher.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupObject)).BeginInit();
            this.groupObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageToolbar24Collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPostDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPostDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRefNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjectCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetailByTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagementName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageToobarCollection
            // 
            this.imageToobarCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageToobarCollection.ImageStream")));
            this.imageToobarCollection.Images.SetKeyName(0, "nav_blue_bottom.png");
            this.imageToobarCollection.Images.SetKeyName(1, "nav_blue_left.png");
            this.imageToobarCollection.Images.SetKeyName(2, "nav_blue_right.png");
            this.imageToobarCollection.Images.SetKeyName(3, "nav_blue_up.png");
            this.imageToobarCollection.Images.SetKeyName(4, "undo.png");
            this.imageToobarCollection.Images.SetKeyName(5, "order-add.png");
            this.imageToobarCollection.Images.SetKeyName(6, "order-delete.png");
            this.imageToobarCollection.Images.SetKeyName(7, "order-edit.png");
            this.imageToobarCollection.Images.SetKeyName(8, "order-print.png");
            this.imageToobarCollection.Images.SetKeyName(9, "help.png");
            this.imageToobarCollection.Images.SetKeyName(10, "stop.png");
            this.imageToobarCollection.Images.SetKeyName(11, "refresh_update.png");
            this.imageToobarCollection.Images.SetKeyName(12, "save.png");
            // 
            // groupVoucher
            // 
            this.groupVoucher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.groupVoucher.Location = new System.Drawing.Point(870, 159);
            this.groupVoucher.Size = new System.Drawing.Size(120, 45);
            this.groupVoucher.Visible = false;
            // 
            // groupObject
            // 
            this.groupObject.Controls.Add(this.simpleButton2);
            this.groupObject.Controls.Add(this.lookUpEditSms);
            this.groupObject.Controls.Add(this.label2);
            this.groupObject.Controls.Add(this.label1);
            this.groupObject.Controls.Add(this.txtManagementName);
            this.groupObject.Controls.Add(this.createDate);
            this.groupObject.Location = new System.Drawing.Point(6, 57);
            this.groupObject.Size = new System.Drawing.Size(991, 96);
            this.groupObject.Paint += new System.Windows.Forms.PaintEventHandler(this.groupObject_Paint);
            this.groupObject.Controls.SetChildIndex(this.createDate, 0);
            this.groupObject.Controls.SetChildIndex(this.txtManagementName, 0);
            this.groupObject.Controls.SetChildIndex(this.label1, 0);
            this.groupObject.Controls.SetChildIndex(this.label2, 0);
            this.groupObject.Controls.SetChildIndex(this.lookUpEditSms, 0);
            this.groupObject.Controls.SetChildIndex(this.simpleButton2, 0);
            this.groupObject.Controls.SetChildIndex(this.cboBank, 0);
            this.groupObject.Controls.SetChildIndex(this.txtDescription, 0);
            this.groupObject.Controls.SetChildIndex(this.labelControl5, 0);
            this.groupObject.Controls.SetChildIndex(this.cboObjectCode, 0);
            this.groupObject.Controls.SetChildIndex(this.cboObjectName, 0);
            this.groupObject.Controls.SetChildIndex(this.labelControl7, 0);
            this.groupObject.Controls.SetChildIndex(this.txtAddress, 0);
            this.groupObject.Controls.SetChildIndex(this.labelControl9, 0);
            this.groupObject.Controls.SetChildIndex(this.txtContactName, 0);
            this.groupObject.Controls.SetChildIndex(this.labelControl8, 0);
            this.groupObject.Controls.SetChildIndex(this.lblBankAccount, 0);
            // 
            // imageToolbar24Collection
            // 
            this.imageToolbar24Collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageToolbar24Collection.ImageStream")));
            this.imageToolbar24Collection.Images.SetKeyName(0, "close_window.png");
            this.imageToolbar24Collection.Images.SetKeyName(1, "help.png");
            this.imageToolbar24Collection.Images.SetKeyName(2, "nav_green_bottom.png");
            this.imageToolbar24Collection.Images.SetKeyName(3, "nav_green_left.png");
            this.imageToolbar24Collection.Images.SetKeyName(4, "nav_green_right.png");
            this.imageToolbar24Collection.Images.SetKeyName(5, "nav_green_top.png");
            this.imageToolbar24Collection.Images.SetKeyName(6, "order-add.png");
            this.imageToolbar24Collection.Images.SetKeyName(7, "order-delete.png");
            this.imageToolbar24Collection.Images.SetKeyName(8, "order-edit.png");
            this.imageToolbar24Collection.Images.SetKeyName(9, "order-print.png");
            this.imageToolbar24Collection.Images.SetKeyName(10, "refresh_update.png");
            this.imageToolbar24Collection.Images.SetKeyName(11, "save.png");
            this.imageToolbar24Collection.Images.SetKeyName(12, "undo.png");
            this.imageToolbar24Collection.Images.SetKeyName(13, "clipboard_copy.png");
            // 
            // dtRefDate
            // 
            this.dtRefDate.EditValue = new System.DateTime(2014, 3, 18, 19, 18, 2, 581);
            this.dtRefDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dtRefDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtRefDate.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dtRefDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtRefDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtRefDate.Visible = false;
            // 
            // dtPostDate
            // 
            this.dtPostDate.EditValue = new System.DateTime(2014, 3, 18, 19, 17, 56, 986);
            this.dtPostDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dtPostDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtPostDate.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dtPostDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtPostDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            // 
            // labelControl3
            // 
            this.labelControl3.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Text = "Ngày CT";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(16, 245);
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(103, 167);
            this.txtAddress.Size = new System.Drawing.Size(510, 20);
            this.txtAddress.Visible = false;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(16, 56);
            this.labelControl7.Size = new System.Drawing.Size(48, 13);
            this.labelControl7.TabIndex = 60;
            this.labelControl7.Text = "Chọn SMS";
            // 
            // cboObjectName
            // 
            this.cboObjectName.Location = new System.Drawing.Point(103, 134);
            this.cboObjectName.Size = new System.Drawing.Size(429, 20);
            this.cboObjectName.Visible = false;
            // 
            // cboObjectCode
            // 
            this.cboObjectCode.Location = new System.Drawing.Point(69, 134);
            this.cboObjectCode.Size = new System.Drawing.Size(10, 20);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(14, 151);
            this.labelControl5.Size = new System.Drawing.Size(72, 13);
            this.labelControl5.Text = "Số định mức(*)";
            this.labelControl5.Visible = false;
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(103, 194);
            this.txtContactName.Size = new System.Drawing.Size(510, 20);
            this.txtContactName.Visible = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(10, 197);
            this.labelControl9.Size = new System.Drawing.Size(45, 13);
            this.labelControl9.Text = "Người lập";
            this.labelControl9.Visible = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(103, 244);
            this.txtDescription.Size = new System.Drawing.Size(510, 20);
            // 
            // lblBankAccount
            // 
            this.lblBankAccount.Location = new System.Drawing.Point(16, 221);
            this.lblBankAccount.Size = new System.Drawing.Size(40, 13);
            this.lblBankAccount.Text = "Diễn giải";
            this.lblBankAccount.Visible = false;
            // 
            // tabAccounting
            // 
            this.tabAccounting.Size = new System.Drawing.Size(986, 373);
            // 
            // tabAccountingDetail
            // 
            this.tabAccountingDetail.Size = new System.Drawing.Size(986, 373);
            // 
            // tabTax
            // 
            this.tabTax.Size = new System.Drawing.Size(986, 373);
            // 
            // tabMain
            // 
            this.tabMain.Location = new System.Drawing.Point(6, 187);
            this.tabMain.SelectedTabPage = this.tabAccounting;
            this.tabMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabMain.Size = new System.Drawing.Size(992, 379);
            // 
            // cboBank
            // 
            this.cboBank.Location = new System.Drawing.Point(103, 218);
            this.cboBank.Size = new System.Drawing.Size(10, 20);
            this.cboBank.Visible = false;
            // 
            // tabInventoryItem
            // 
            this.tabInventoryItem.Size = new System.Drawing.Size(986, 373);
            // 
            // txtManagementName
            // 
            this.txtManagementName.Location = new System.Drawing.Point(102, 26);
            this.txtManagementName.MenuManager = this.barToolManager;
            this.txtManagementName.Name = "txtManagementName";
            this.txtManagementName.Size = new System.Drawing.Size(244, 20);
            this.txtManagementName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Tên (*)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(352, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Ngày lập";
            // 
            // createDate
            // 
            this.createDate.EditValue = null;
            this.createDate.Location = new System.Drawing.Point(404, 26);
            this.createDate.MenuManager = this.barToolManager;
            this.createDate.Name = "createDate";
            this.createDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.createDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.createDate.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.createDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.createDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.createDate.Size = new System.Drawing.Size(144, 20);
            this.createDate.TabIndex = 2;
            this.createDate.EditValueChanged += new System.EventHandler(this.textEdit2_EditValueChanged);
            // 
            // lookUpEditSms
            // 
            this.lookUpEditSms.Location = new System.Drawing.Point(102, 53);
            this.lookUpEditSms.Name = "lookUpEditSms";
            this.lookUpEditSms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditSms.Properties.NullText = "";
            this.lookUpEditSms.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditSms.Size = new System.Drawing.Size(446, 20);
            this.lookUpEditSms.TabIndex = 63;
            // 
            // lookUpEditGroup
            // 
            this.lookUpEditGroup.Location = new System.Drawing.Point(109, 161);
            this.lookUpEditGroup.Name = "lookUpEditGroup";
            this.lookUpEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditGroup.Properties.NullText = "";
            this.lookUpEditGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditGroup.Size = new System.Drawing.Size(277, 20);
            this.lookUpEditGroup.TabIndex = 64;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(24, 168);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(58, 13);
            this.labelControl6.TabIndex = 65;
            this.labelControl6.Text = "&Chọn nhóm:";
            // 
            // cmdAddCus
            // 
            this.cmdAddCus.Location = new System.Drawing.Point(400, 156);
            this.cmdAddCus.Name = "cmdAddCus";
            this.cmdAddCus.Size = new System.Drawing.Size(75, 25);
            this.cmdAddCus.TabIndex = 6;
            this.cmdAddCus.Text = "Thêm nhóm";
            this.cmdAddCus.Click += new System.EventHandler(this.cmdAddCus_Click);
            // 
            // cmdReSend
            // 
            this.cmdReSend.Location = new System.Drawing.Point(481, 157);
            this.cmdReSend.Name = "cmdReSend";
            this.cmdReSend.Size = new System.Drawing.Size(73, 25);
            this.cmdReSend.TabIndex = 66;
            this.cmdReSend.Text = "Gửi lại";
            this.cmdReSend.Click += new System.EventHandler(this.cmdReSend_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(560, 157);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(73, 25);
            this.simpleButton1.TabIndex = 67;
            this.simpleButton1.Text = "Lưu lại";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(554, 50);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(73, 25);
            this.simpleButton2.TabIndex = 68;
            this.simpleButton2.Text = "Xem SMS";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // FrmManagementSmsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BaseRefTypeId = CyraTia.Enum.RefType.ManagementEmail;
            this.ClientSize = new System.Drawing.Size(1002, 597);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.cmdReSend);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.lookUpEditGroup);
            this.Controls.Add(this.cmdAddCus);
            this.EventTime = new System.DateTime(2018, 10, 13, 15, 4, 39, 872);
            this.FormCaption = "Quản lý gửi SMS";
            this.IsDisplayAccounting = true;
            this.Name = "FrmManagementSmsDetail";
            this.Reference = "THÊM QUẢN LÝ GỬI SMS - ID  - SỐ CT: ";
            this.Text = "FrmShoppingPlanDetail";
            
            this.Controls.SetChildIndex(this.cmdAddCus, 0);
            this.Controls.SetChildIndex(this.lookUpEditGroup, 0);
            this.Controls.SetChildIndex(this.labelControl6, 0);
            this.Controls.SetChildIndex(this.cmdReSend, 0);
            this.Controls.SetChildIndex(this.simpleButton1, 0);
            this.Controls.SetChildIndex(this.groupObject, 0);
            this.Controls.SetChildIndex(this.groupVoucher, 0);
            this.Controls.SetChildIndex(this.tabMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucher)).EndInit();
            this.groupVoucher.ResumeLayout(false);
            this.groupVoucher.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupObject)).EndInit();
            this.groupObject.ResumeLayout(false);
            this.groupObject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageToolbar24Collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRefDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPostDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPostDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRefNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjectCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDetailByTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagementName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGroup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected DevExpress.XtraEditors.TextEdit txtManagementName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.DateEdit createDate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSms;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGroup;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton cmdAddCus;
        private DevExpress.XtraEditors.SimpleButton cmdReSend;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
    }
}

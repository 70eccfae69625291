/*
 * Add and edit dialog for one service, acting as the IServiceListView that ServiceListPresenter
 * reads and writes. InitData asks the presenter to display the view and, when KeyValue holds a
 * key, to load that record. ValidData checks the required boxes and the matching passwords;
 * SaveData then inserts or updates through ServiceListLogic depending on ActionMode and returns
 * "OK" only on success. The view properties map to the text boxes, trimming on read, and the two
 * password getters return encrypted text, so validation and storage only ever see encrypted
 * passwords.
 */
using System;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Presenter.Dictionary;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using PelraTo.Application.WindowsForm.Resources;
using System.Data.SqlClient;
using System.Windows.Forms;
using CyraTia.Option;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public class FrmServiceListDetail : FrmXtraBaseCategoryDetail, IServiceListView
    {
        /// <summary>
        /// Holds this form as its view for the whole life of the form.
        /// </summary>
        private readonly ServiceListPresenter _serviceListPresenter;
        private DevExpress.XtraEditors.TextEdit txtServiceName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtServiceURL;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtServiceConfirmPass;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtServicePass;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtServiceAccount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtSenderName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Backing field of ServiceID; it is bound to no control, and SaveData takes the edit key
        /// from KeyValue rather than from it.
        /// </summary>
        private int _serviceId;
        
        private System.ComponentModel.IContainer components = null;
        public FrmServiceListDetail()
        {
            InitializeComponent();      
            
            // Created after InitializeComponent, so the text boxes behind the view properties
            // exist before the presenter can use them.
            _serviceListPresenter = new ServiceListPresenter(this);                                      
        }
        #region Implementation of BaseFormCore
        protected override void InitData()
        {
            // The parameterless Display runs in both modes; the keyed Display runs only when
            // KeyValue is set, and int.Parse throws if KeyValue is not integer text.
            _serviceListPresenter.Display();

            if(KeyValue != null)
            {
                _serviceListPresenter.Display(int.Parse(KeyValue));
            }
        }

        /// <summary>
        /// Checks run in the order sender name, service name, URL, password, confirmation, then
        /// equality; the first failure shows its message, focuses the matching box and returns
        /// false, so only one problem is reported at a time.
        /// </summary>
        protected override bool ValidData()
        {
            var title = ResourceHelper.GetResourceValueByName("ResDetailContent");
            if (string.IsNullOrEmpty(SenderName.Trim()))
            {
                XtraMessageBox.Show("Bạn chưa nhập tên người gửi", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtSenderName.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ServiceName.Trim()))
            {
                XtraMessageBox.Show("Bạn chưa nhập tên dịch vụ", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtServiceName.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ServiceURL.Trim()))
            {
                XtraMessageBox.Show("Bạn chưa nhập địa chỉ URL dịch vụ", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtServiceURL.Focus();
                return false;
            }
            // ServicePass and ConfirmPass here are the getters' encrypted results, not the raw
            // text in the boxes.
            if (string.IsNullOrEmpty(ServicePass))
            {
                XtraMessageBox.Show("Bạn chưa nhập Mật khẩu", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtServicePass.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(ConfirmPass))
            {
                XtraMessageBox.Show("Bạn chưa nhập xác nhận Mật khẩu", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtServiceConfirmPass.Focus();
                return false;
            }

            // Compares the two encrypted strings ordinally; on a mismatch the focus goes back to
            // the first password box rather than to the confirmation box.
            if (!(String.Equals(ServicePass, ConfirmPass)))
            {
                XtraMessageBox.Show("Bạn nhập xác nhận mật khẩu sai", title, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                txtServicePass.Focus();
                return false;
            }

            return true;
        }

        
        protected override string SaveData()
        {
            // An empty string means the save did not succeed; it stays empty when insert or update
            // returns false, when either throws, or when ActionMode is neither Add nor Edit.
            string result = "";

            if (ActionMode == CyraTia.Enum.ActionModeEnum.Add)
            {
                try
                {
                    ServiceListLogic serviceList = new ServiceListLogic();
                    // The model receives trimmed text from the getters, and ServicePass has
                    // already been encrypted by its getter.
                    if (serviceList.insert(new PelraTo.Application.Model.BusinessObjects.Dictionary.ServiceListModel()
                    {
                        SenderName = SenderName,
                        ServiceName = ServiceName,
                        ServiceURL = ServiceURL,
                        ServiceAccount = ServiceAccount,
                        ServicePass = ServicePass
                    }))
                    {
                        result = "OK";
                    }
                }
                catch
                {
                    // The exception is swallowed after the message, so the caller sees only the
                    // empty result.
                    XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"), ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            if (ActionMode == CyraTia.Enum.ActionModeEnum.Edit)
            {
                try
                {
                    ServiceListLogic serviceList = new ServiceListLogic();
                    // The record to update is identified by KeyValue, the same key InitData used
                    // to load it.
                    if (serviceList.update(new PelraTo.Application.Model.BusinessObjects.Dictionary.ServiceListModel()
                    {
                        ServiceID = int.Parse(KeyValue),
                        SenderName = SenderName,
                        ServiceName = ServiceName,
                        ServiceURL = ServiceURL,
                        ServiceAccount = ServiceAccount,
                        ServicePass = ServicePass
                    }))
                    {
                        result = "OK";
                    }
                }
                catch
                {
                    XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"), ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            return result;
        }
    #endregion

        #region IServiceListView Members

        /// <summary>
        /// Plain stored value that is not shown in any control.
        /// </summary>
        public int ServiceID
        {
            get
            {
                return _serviceId;
            }
            set
            {
                _serviceId = value;
            }
        }

        public string SenderName
        {
            get
            {
                // Getters trim the box text; setters write the value as given, so trimming happens
                // only when the value is read back.
                return txtSenderName.Text.Trim();
            }
            set
            {
                txtSenderName.Text = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return txtServiceName.Text.Trim();
            }
            set
            {
                txtServiceName.Text = value;
            }
        }

        public string ServiceURL
        {
            get
            {
                return txtServiceURL.Text.Trim();
            }
            set
            {
                txtServiceURL.Text = value;
            }
        }

        public string ServiceAccount
        {
            get
            {
                return txtServiceAccount.Text.Trim();
            }
            set
            {
                txtServiceAccount.Text = value;
            }
        }

        public string ServicePass
        {
            get
            {
                // Each read builds a new Crypto and encrypts the current box text; the setter
                // writes its value into the box unchanged and does not decrypt it.
                Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
                return crypto.Encrypting(txtServicePass.Text.Trim(), crypto.KEY_CRYPTO);
            }
            set
            {
                txtServicePass.Text = value;
            }
        }

        public string ConfirmPass
        {
            get
            {
                // Encrypted with the same provider and key as ServicePass, so ValidData compares
                // two values produced the same way.
                Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
                return crypto.Encrypting(txtServiceConfirmPass.Text.Trim(), crypto.KEY_CRYPTO);
            }
            set
            {
                txtServiceConfirmPass.Text = value;
            }
        }

            #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose; the base form handles the rest.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmServiceListDetail));
            this.txtServiceName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtServiceURL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtServicePass = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtServiceConfirmPass = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtServiceAccount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupboxMain)).BeginInit();
            this.groupboxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceConfirmPass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(8, 191);
            // 
            // groupboxMain
            // 
            this.groupboxMain.Controls.Add(this.txtSenderName);
            this.groupboxMain.Controls.Add(this.labelControl4);
            this.groupboxMain.Controls.Add(this.txtServiceAccount);
            this.groupboxMain.Controls.Add(this.labelControl6);
            this.groupboxMain.Controls.Add(this.txtServiceConfirmPass);
            this.groupboxMain.Controls.Add(this.labelControl5);
            this.groupboxMain.Controls.Add(this.txtServicePass);
            this.groupboxMain.Controls.Add(this.labelControl3);
            this.groupboxMain.Controls.Add(this.txtServiceURL);
            this.groupboxMain.Controls.Add(this.labelControl2);
            this.groupboxMain.Controls.Add(this.txtServiceName);
            this.groupboxMain.Controls.Add(this.labelControl1);
            this.groupboxMain.Size = new System.Drawing.Size(515, 174);
            // 
            // imgMain
            // 
            this.imgMain.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgMain.ImageStream")));
            this.imgMain.Images.SetKeyName(0, "LUU.png");
            this.imgMain.Images.SetKeyName(1, "THOAT.png");
            this.imgMain.Images.SetKeyName(2, "TRO-GIUP.png");
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(379, 191);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(451, 191);
            // 
            // txtServiceName
            // 
            this.txtServiceName.Location = new System.Drawing.Point(117, 40);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new System.Drawing.Size(393, 20);
            this.txtServiceName.TabIndex = 33;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(69, 13);
            this.labelControl1.TabIndex = 34;
            this.labelControl1.Text = "&Tên dịch vụ(*)";
            // 
            // txtServiceURL
            // 
            this.txtServiceURL.Location = new System.Drawing.Point(116, 66);
            this.txtServiceURL.Name = "txtServiceURL";
            this.txtServiceURL.Size = new System.Drawing.Size(394, 20);
            this.txtServiceURL.TabIndex = 35;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 69);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "&Địa chỉ URL(*)";
            // 
            // txtServicePass
            // 
            this.txtServicePass.Location = new System.Drawing.Point(115, 117);
            this.txtServicePass.Name = "txtServicePass";
            this.txtServicePass.Properties.PasswordChar = '*';
            this.txtServicePass.Size = new System.Drawing.Size(395, 20);
            this.txtServicePass.TabIndex = 37;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 120);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(58, 13);
            this.labelControl3.TabIndex = 38;
            this.labelControl3.Text = "&Mật khẩu(*)";
            // 
            // txtServiceConfirmPass
            // 
            this.txtServiceConfirmPass.Location = new System.Drawing.Point(116, 143);
            this.txtServiceConfirmPass.Name = "txtServiceConfirmPass";
            this.txtServiceConfirmPass.Properties.PasswordChar = '*';
            this.txtServiceConfirmPass.Size = new System.Drawing.Size(394, 20);
            this.txtServiceConfirmPass.TabIndex = 39;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 146);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(105, 13);
            this.labelControl5.TabIndex = 40;
            this.labelControl5.Text = "&Xác nhận mật khẩu(*)";
            // 
            // txtServiceAccount
            // 
            this.txtServiceAccount.Location = new System.Drawing.Point(117, 91);
            this.txtServiceAccount.Name = "txtServiceAccount";
            this.txtServiceAccount.Size = new System.Drawing.Size(393, 20);
            this.txtServiceAccount.TabIndex = 41;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(5, 94);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(63, 13);
            this.labelControl6.TabIndex = 42;
            this.labelControl6.Text = "Tài khoản (*)";
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(117, 11);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Size = new System.Drawing.Size(393, 20);
            this.txtSenderName.TabIndex = 43;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 14);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(80, 13);
            this.labelControl4.TabIndex = 44;
            this.labelControl4.Text = "&Tên người gửi(*)";
            // 
            // FrmServiceListDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(529, 223);
            this.ComponentName = "Người dùng";
            this.EventTime = new System.DateTime(2018, 9, 21, 4, 43, 8, 589);
            this.FormCaption = "người dùng";
            this.Name = "FrmServiceListDetail";
            this.Reference = "THÊM NGƯỜI DÙNG - ID ";
            ((System.ComponentModel.ISupportInitialize)(this.groupboxMain)).EndInit();
            this.groupboxMain.ResumeLayout(false);
            this.groupboxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceConfirmPass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}

// Stand-in for DevExpress (XtraEditors): forms and editors on their Windows Forms counterparts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public string FieldName { get; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        /// <summary>The column of that field, or null.</summary>
        public LookUpColumnInfo this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Simple }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        internal Action<char> PasswordCharChanged;
        private char passwordChar;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; PasswordCharChanged?.Invoke(value); } }
        /// <summary>
        /// Mask settings are only stored in this stub and never restrict input, while DevExpress
        /// applies the mask during editing.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public string NullText { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public RepositoryItemTextEdit VistaTimeProperties { get; } = new RepositoryItemTextEdit();
    }

    /// <summary>Rows of DataSource (a DataTable) are offered by the owning LookUpEdit.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        internal Action Changed;
        private object dataSource;
        private string displayMember, valueMember;
        public object DataSource { get { return dataSource; } set { dataSource = value; Changed?.Invoke(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; Changed?.Invoke(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; Changed?.Invoke(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int SortColumnIndex { get; set; }
        public bool ShowFooter { get; set; }

        /// <summary>One column per column of the DataSource table.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (DataColumn column in ((DataTable)DataSource).Columns) Columns.Add(new LookUpColumnInfo(column.ColumnName));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }
    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class LabelControl : Label { public LabelControl() { AutoSize = true; } }
    public class SimpleButton : Button { }
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties.PasswordCharChanged = c => PasswordChar = c; }
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object MenuManager { get; set; }
        /// <summary>
        /// EditValue is always the text here, so a number or null written reads back as a string
        /// (null as empty). DevExpress keeps the assigned object.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }

    /// <summary>EditValue is the picked date, or null when the box is unticked.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit() { Format = DateTimePickerFormat.Custom; CustomFormat = "dd/MM/yyyy"; ShowCheckBox = true; Checked = false; }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public object MenuManager { get; set; }
        public object EditValue
        {
            get { return Checked ? (object)Value : null; }
            set { Checked = value != null; if (value != null) Value = Convert.ToDateTime(value); }
        }
        public event EventHandler EditValueChanged;
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    /// <summary>A drop-down list of the rows of Properties.DataSource; EditValue is the chosen row's ValueMember value.</summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed = Fill;
        }
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public object MenuManager { get; set; }

        private void Fill()
        {
            Items.Clear();
            DisplayMember = Properties.DisplayMember;
            // Only a DataTable fills the list in this stub; a list or any other data source leaves
            // the drop-down empty, while DevExpress binds those as well.
            if (Properties.DataSource is DataTable table)
                foreach (DataRowView row in table.DefaultView) Items.Add(row);
        }

        public object EditValue
        {
            get { return SelectedItem == null ? null : ((DataRowView)SelectedItem)[Properties.ValueMember]; }
            set
            {
                // A value that matches no row leaves nothing selected, and EditValue then reads
                // null in this stub; DevExpress keeps the assigned value. Matching compares string
                // forms, so 3 and "3" select the same row.
                SelectedIndex = -1;
                for (int i = 0; i < Items.Count && value != null && Properties.ValueMember != null; i++)
                    if (Convert.ToString(((DataRowView)Items[i])[Properties.ValueMember]) == Convert.ToString(value)) SelectedIndex = i;
            }
        }
        public event EventHandler EditValueChanged;
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); EditValueChanged?.Invoke(this, e); }
    }
}

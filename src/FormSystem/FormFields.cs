using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>Field layout and messages shared by the unit, department, user, role and password forms.</summary>
    internal static class FormFields
    {
        /// <summary>Puts a caption and the editor on the given row of parent; gives the editor.</summary>
        public static T Add<T>(Control parent, string caption, int row, T editor) where T : Control
        {
            parent.Controls.Add(new LabelControl { Text = caption, Location = new Point(10, 25 + row * 26) });
            editor.Location = new Point(140, 22 + row * 26);
            editor.Width = 310;
            parent.Controls.Add(editor);
            return editor;
        }

        public static TextEdit AddText(Control parent, string name, string caption, int row, char passwordChar = '\0')
        {
            return Add(parent, caption, row, new TextEdit { Name = name, Properties = { PasswordChar = passwordChar } });
        }

        /// <summary>Shows the message, focuses the field and gives false (for ValidData).</summary>
        public static bool Invalid(string message, Control field)
        {
            XtraMessageBox.Show(message, ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            field.Focus();
            return false;
        }

        /// <summary>Shows the save error and gives the empty result of SaveData.</summary>
        public static string SaveError()
        {
            XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResSaveDataError"), ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return "";
        }
    }
}

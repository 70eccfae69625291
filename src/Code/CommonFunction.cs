using System.Linq;
using DevExpress.XtraEditors;

namespace PelraTo.Application.WindowsForm.Code
{
    public static class CommonFunction
    {
        /// <summary>The list control last opened in the main window's tabs.</summary>
        public static XtraUserControl CommonUserControl;

        /// <summary>Keeps the digits of a mobile number and writes the country code 84 as a leading 0.</summary>
        public static string standardizeMobileNumber(string number)
        {
            var digits = new string((number ?? "").Where(char.IsDigit).ToArray());
            return digits.StartsWith("84") ? "0" + digits.Substring(2) : digits;
        }
    }
}

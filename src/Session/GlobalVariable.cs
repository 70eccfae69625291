using System.Data;

namespace PelraTo.Application.Session
{
    /// <summary>State of the logged-in session, set at login.</summary>
    public static class GlobalVariable
    {
        public static int LoginID;
        public static string UserName;
        public static string UnitCode;
        public static string UnitCodeForAsset;
        public static string SelectedPage;
        /// <summary>Nav item names (column Type) the user's role permits.</summary>
        public static DataTable Permission;
    }
}

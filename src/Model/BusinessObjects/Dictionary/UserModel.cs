/*
 * Plain data holder for one user row. FrmManagementUserDetail fills it with trimmed text, an
 * encrypted or previously stored Password, and ID 0 when adding.
 */
namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>One user account (Password encrypted).</summary>
    public class UserModel
    {
        public int ID { get; set; }
        public int DepartmentID { get; set; }
        public int RoleID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string PhoneNumber { get; set; }
        public string MobileNumber { get; set; }
    }
}

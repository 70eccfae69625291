using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Session;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>User accounts (table Users); passwords are given and compared encrypted.</summary>
    public class UserLogic
    {
        /// <summary>Users whose department belongs to the unit coded GlobalVariable.UnitCodeForAsset.</summary>
        public DataTable findByUnitCode()
        {
            return DbHelper.Query("SELECT u.ID, u.DepartmentID, u.UserName, u.FullName, u.Email, u.Address, u.PhoneNumber, " +
                "u.MobileNumber, d.Name, u.CreatedAt, u.UpdatedAt, u.IsAdmin FROM Users u " +
                "JOIN Department d ON d.DepartmentID = u.DepartmentID JOIN ManagementUnit m ON m.ManagementUnitID = d.ManagementUnitID " +
                "WHERE m.Code = @Code ORDER BY u.ID", "@Code", GlobalVariable.UnitCodeForAsset);
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Users WHERE ID = @ID", "@ID", id);
        }

        public bool insert(UserModel model)
        {
            return DbHelper.Execute("INSERT INTO Users (DepartmentID, RoleID, UserName, Password, FullName, Email, Address, PhoneNumber, " +
                "MobileNumber, CreatedAt) VALUES (@DepartmentID, @RoleID, @UserName, @Password, @FullName, @Email, @Address, " +
                "@PhoneNumber, @MobileNumber, NOW())", Values(model)) > 0;
        }

        public bool update(UserModel model)
        {
            return DbHelper.Execute("UPDATE Users SET DepartmentID = @DepartmentID, RoleID = @RoleID, UserName = @UserName, " +
                "Password = @Password, FullName = @FullName, Email = @Email, Address = @Address, PhoneNumber = @PhoneNumber, " +
                "MobileNumber = @MobileNumber, UpdatedAt = NOW() WHERE ID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            return DbHelper.Execute("DELETE FROM Users WHERE ID = @ID", "@ID", id) > 0;
        }

        /// <summary>The user row (ID, UserName, RoleID, UnitCode) for these credentials; empty when they are wrong.</summary>
        public DataTable checkLogin(string userName, string encryptedPassword)
        {
            return DbHelper.Query("SELECT u.ID, u.UserName, u.RoleID, m.Code AS UnitCode FROM Users u " +
                "LEFT JOIN Department d ON d.DepartmentID = u.DepartmentID LEFT JOIN ManagementUnit m ON m.ManagementUnitID = d.ManagementUnitID " +
                "WHERE u.UserName = @UserName AND BINARY u.Password = @Password", "@UserName", userName, "@Password", encryptedPassword);
        }

        public DataTable getPermission(int roleId)
        {
            return new RoleLogic().getPermission(roleId);
        }

        /// <summary>Sets the new password only when the old one matches; gives whether it did.</summary>
        public bool changePassword(int userId, string oldEncrypted, string newEncrypted)
        {
            return DbHelper.Execute("UPDATE Users SET Password = @New, UpdatedAt = NOW() WHERE ID = @ID AND BINARY Password = @Old",
                "@ID", userId, "@Old", oldEncrypted, "@New", newEncrypted) > 0;
        }

        private static object[] Values(UserModel m)
        {
            return new object[] { "@ID", m.ID, "@DepartmentID", m.DepartmentID, "@RoleID", m.RoleID, "@UserName", m.UserName,
                "@Password", m.Password, "@FullName", m.FullName, "@Email", m.Email, "@Address", m.Address,
                "@PhoneNumber", m.PhoneNumber, "@MobileNumber", m.MobileNumber };
        }
    }
}

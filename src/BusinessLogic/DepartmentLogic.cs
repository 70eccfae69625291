/*
 * Maintains the Department table through DbHelper: a numbered list joined to management units, a
 * single-row lookup, and insert, update and delete. Each write reports whether at least one row
 * changed. Insert and update both take their parameters from Values, and insert leaves @ID unused.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Departments (table Department), each in a management unit.</summary>
    public class DepartmentLogic
    {
        /// <summary>All departments with their unit's name (Management_Name) and code (UnitName).</summary>
        public DataTable getDepartment()
        {
            // LEFT JOIN keeps departments whose ManagementUnitID matches no unit; their
            // Management_Name and UnitName come back as DBNull. The unit's Code, not its name,
            // appears under the alias UnitName.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY d.DepartmentID) AS STT, d.DepartmentID, u.Name AS Management_Name, " +
                "u.Code AS UnitName, d.Code, d.Name, d.ManagementUnitID, d.Address, d.PhoneNumber, d.PhoneNumberSecond, d.Fax, " +
                "d.Description, d.IsActive FROM Department d LEFT JOIN ManagementUnit u ON u.ManagementUnitID = d.ManagementUnitID " +
                "ORDER BY d.DepartmentID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Department WHERE DepartmentID = @ID", "@ID", id);
        }

        public bool insert(DepartmentModel model)
        {
            return DbHelper.Execute("INSERT INTO Department (ManagementUnitID, Code, Name, Address, PhoneNumber, PhoneNumberSecond, Fax, " +
                "Description, IsActive) VALUES (@ManagementUnitID, @Code, @Name, @Address, @PhoneNumber, @PhoneNumberSecond, @Fax, " +
                "@Description, @IsActive)", Values(model)) > 0;
        }

        public bool update(DepartmentModel model)
        {
            return DbHelper.Execute("UPDATE Department SET ManagementUnitID = @ManagementUnitID, Code = @Code, Name = @Name, " +
                "Address = @Address, PhoneNumber = @PhoneNumber, PhoneNumberSecond = @PhoneNumberSecond, Fax = @Fax, " +
                "Description = @Description, IsActive = @IsActive WHERE DepartmentID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            // False when no department has this id.
            return DbHelper.Execute("DELETE FROM Department WHERE DepartmentID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(DepartmentModel m)
        {
            return new object[] { "@ID", m.DepartmentID, "@ManagementUnitID", m.ManagementUnitID, "@Code", m.Code, "@Name", m.Name,
                "@Address", m.Address, "@PhoneNumber", m.PhoneNumber, "@PhoneNumberSecond", m.PhoneNumberSecond, "@Fax", m.Fax,
                "@Description", m.Description, "@IsActive", m.IsActive };
        }
    }
}

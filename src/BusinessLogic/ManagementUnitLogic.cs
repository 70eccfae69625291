/*
 * Maintains the ManagementUnit table through DbHelper with a numbered list, a single-row lookup,
 * and insert, update and delete, each write reporting whether any row changed. DepartmentLogic
 * reads these units through a LEFT JOIN, so departments whose unit row is missing still appear
 * there with empty unit columns.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Management units (table ManagementUnit).</summary>
    public class ManagementUnitLogic
    {
        public DataTable getAll()
        {
            // STT is computed on each read in ManagementUnitID order, with 1 for the lowest id.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY ManagementUnitID) AS STT, ManagementUnitID, Code, Name, Address, " +
                "PhoneNumber, Fax, Description, IsActive FROM ManagementUnit ORDER BY ManagementUnitID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM ManagementUnit WHERE ManagementUnitID = @ID", "@ID", id);
        }

        public bool insert(ManagementUnitModel model)
        {
            return DbHelper.Execute("INSERT INTO ManagementUnit (Code, Name, Address, PhoneNumber, Fax, Description, IsActive) " +
                "VALUES (@Code, @Name, @Address, @PhoneNumber, @Fax, @Description, @IsActive)", Values(model)) > 0;
        }

        public bool update(ManagementUnitModel model)
        {
            return DbHelper.Execute("UPDATE ManagementUnit SET Code = @Code, Name = @Name, Address = @Address, PhoneNumber = @PhoneNumber, " +
                "Fax = @Fax, Description = @Description, IsActive = @IsActive WHERE ManagementUnitID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            // False when no unit has this id.
            return DbHelper.Execute("DELETE FROM ManagementUnit WHERE ManagementUnitID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(ManagementUnitModel m)
        {
            // One array serves both writes; only update reads @ID.
            return new object[] { "@ID", m.ManagementUnitID, "@Code", m.Code, "@Name", m.Name, "@Address", m.Address,
                "@PhoneNumber", m.PhoneNumber, "@Fax", m.Fax, "@Description", m.Description, "@IsActive", m.IsActive };
        }
    }
}

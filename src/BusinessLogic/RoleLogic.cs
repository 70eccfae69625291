/*
 * Maintains roles and the permission names attached to each, kept as one RolePermission row per
 * Type value. Insert and update both pass through savePermissions, which replaces the whole set.
 * The model's Permissions list is therefore the complete set, not a list of changes.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Roles (table Role) and the nav item names each permits (table RolePermission, column Type).</summary>
    public class RoleLogic
    {
        public DataTable getAll()
        {
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY RoleID) AS STT, RoleID, RoleName, Description FROM Role ORDER BY RoleID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Role WHERE RoleID = @ID", "@ID", id);
        }

        public DataTable getPermission(int roleId)
        {
            return DbHelper.Query("SELECT Type FROM RolePermission WHERE RoleID = @ID", "@ID", roleId);
        }

        /// <summary>Stores the role and its permissions; gives the new RoleID.</summary>
        public long insert(RoleModel model)
        {
            // DbHelper.Insert yields the new RoleID, which the permission rows need.
            long id = DbHelper.Insert("INSERT INTO Role (RoleName, Description) VALUES (@RoleName, @Description)",
                "@RoleName", model.RoleName, "@Description", model.Description);
            savePermissions(id, model);
            return id;
        }

        public bool update(RoleModel model)
        {
            bool found = DbHelper.Execute("UPDATE Role SET RoleName = @RoleName, Description = @Description WHERE RoleID = @ID",
                "@ID", model.RoleID, "@RoleName", model.RoleName, "@Description", model.Description) > 0;
            // Permissions are rewritten whether or not the UPDATE matched a row; the result
            // reflects only the Role row.
            savePermissions(model.RoleID, model);
            return found;
        }

        public bool delete(long id)
        {
            // Permission rows go first, so none is left pointing at a role that no longer exists.
            DbHelper.Execute("DELETE FROM RolePermission WHERE RoleID = @ID", "@ID", id);
            return DbHelper.Execute("DELETE FROM Role WHERE RoleID = @ID", "@ID", id) > 0;
        }

        private static void savePermissions(long roleId, RoleModel model)
        {
            // Delete-then-insert: saving {A, B} over {B, C} leaves exactly A and B, and an empty
            // list clears them all.
            DbHelper.Execute("DELETE FROM RolePermission WHERE RoleID = @ID", "@ID", roleId);
            foreach (string type in model.Permissions)
                DbHelper.Execute("INSERT INTO RolePermission (RoleID, Type) VALUES (@ID, @Type)", "@ID", roleId, "@Type", type);
        }
    }
}

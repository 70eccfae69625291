/*
 * Maintains CustomerGroup rows, each tied to a UserID, and reads the customers in a group, all
 * through DbHelper. Deleting a group also deletes its customers in the same statement. Update can
 * move a group to another user by rewriting UserID.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Customer groups (table CustomerGroup), each owned by one user.</summary>
    public class GroupLogic
    {
        /// <summary>The groups of user <paramref name="userId"/>.</summary>
        public DataTable getGroup(int userId)
        {
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY GroupID) AS STT, GroupID, GroupName, Description, RefDate " +
                "FROM CustomerGroup WHERE UserID = @UserID ORDER BY GroupID", "@UserID", userId);
        }

        /// <summary>The customers of group <paramref name="groupId"/>.</summary>
        public DataTable getGroupDetail(long groupId)
        {
            // Only customers whose GroupID is the given group come back, without an STT column; an
            // unknown id yields an empty table.
            return DbHelper.Query("SELECT c.CustomerName, c.PhoneNumber, c.Email, c.GroupID, g.GroupName FROM Customer c " +
                "JOIN CustomerGroup g ON g.GroupID = c.GroupID WHERE c.GroupID = @ID ORDER BY c.CustomerID", "@ID", groupId);
        }

        public DataTable getByID(long id)
        {
            return DbHelper.Query("SELECT * FROM CustomerGroup WHERE GroupID = @ID", "@ID", id);
        }

        public bool insert(GroupModel model)
        {
            return DbHelper.Execute("INSERT INTO CustomerGroup (GroupName, Description, RefDate, UserID) " +
                "VALUES (@GroupName, @Description, @RefDate, @UserID)", Values(model)) > 0;
        }

        public bool update(GroupModel model)
        {
            return DbHelper.Execute("UPDATE CustomerGroup SET GroupName = @GroupName, Description = @Description, RefDate = @RefDate, " +
                "UserID = @UserID WHERE GroupID = @ID", Values(model)) > 0;
        }

        /// <summary>Deletes the group and its customers.</summary>
        public bool delete(long id)
        {
            // The multi-table DELETE with LEFT JOIN removes the group even when it has no
            // customers. The affected count adds group and customer rows, so a group with two
            // customers gives 3.
            return DbHelper.Execute("DELETE g, c FROM CustomerGroup g LEFT JOIN Customer c ON c.GroupID = g.GroupID " +
                "WHERE g.GroupID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(GroupModel m)
        {
            // @UserID is written by both statements, so update must carry the owner's id or the
            // owner is overwritten.
            return new object[] { "@ID", m.GroupID, "@GroupName", m.GroupName, "@Description", m.Description, "@RefDate", m.RefDate,
                "@UserID", m.UserID };
        }
    }
}

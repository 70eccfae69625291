/*
 * Reads and writes rows of the Customer table through DbHelper. Each method issues one
 * parameterised statement and returns either the result table or whether any row was affected.
 * Insert and update share one name/value array from Values, so a column change must be made in the
 * SQL text and in that array together.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Session;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Customers (table Customer), each in a group of CustomerGroup.</summary>
    public class CustomerLogic
    {
        /// <summary>The customers of the logged-in user's groups.</summary>
        public DataTable getAll()
        {
            // Only customers whose group has UserID equal to GlobalVariable.LoginID come back. STT
            // is a running number 1, 2, 3… in CustomerID order, recomputed on every call, so it is
            // not a stored key and shifts when a customer is removed.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY c.CustomerID) AS STT, c.CustomerID, c.CustomerName, c.PhoneNumber, " +
                "c.Email, c.GroupID, g.GroupName FROM Customer c JOIN CustomerGroup g ON g.GroupID = c.GroupID " +
                "WHERE g.UserID = @UserID ORDER BY c.CustomerID", "@UserID", GlobalVariable.LoginID);
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Customer WHERE CustomerID = @ID", "@ID", id);
        }

        public bool insert(CustomerModel model)
        {
            return DbHelper.Execute("INSERT INTO Customer (CustomerName, PhoneNumber, Email, GroupID) " +
                "VALUES (@CustomerName, @PhoneNumber, @Email, @GroupID)", Values(model)) > 0;
        }

        public bool update(CustomerModel model)
        {
            return DbHelper.Execute("UPDATE Customer SET CustomerName = @CustomerName, PhoneNumber = @PhoneNumber, Email = @Email, " +
                "GroupID = @GroupID WHERE CustomerID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            return DbHelper.Execute("DELETE FROM Customer WHERE CustomerID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(CustomerModel m)
        {
            return new object[] { "@ID", m.CustomerID, "@CustomerName", m.CustomerName, "@PhoneNumber", m.PhoneNumber, "@Email", m.Email,
                "@GroupID", m.GroupID };
        }
    }
}

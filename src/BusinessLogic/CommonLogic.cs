using System;
using System.Data;
using System.Linq;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Lookups shared by several forms, a table-row delete and helpers of the campaign logic.</summary>
    public class CommonLogic
    {
        public DataTable getEmails()
        {
            return DbHelper.Query("SELECT EmailID, EmailName, FromEmail FROM Email ORDER BY EmailID");
        }

        public DataTable getSms()
        {
            return DbHelper.Query("SELECT s.SmsID, s.ServiceID, s.SmsName, l.ServiceName FROM Sms s " +
                "LEFT JOIN ServiceList l ON l.ServiceID = s.ServiceID ORDER BY s.SmsID");
        }

        /// <summary>Runs "DELETE FROM" + the given text, e.g. " Sms where SmsID = 42".</summary>
        public void deleteTable(string tableAndWhere)
        {
            DbHelper.Execute("DELETE FROM" + tableAndWhere);
        }

        /// <summary>A model whose properties are filled from the row's columns of the same name.</summary>
        public static T toModel<T>(DataRow row) where T : new()
        {
            var model = new T();
            foreach (var p in typeof(T).GetProperties())
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                    p.SetValue(model, Convert.ChangeType(row[p.Name], p.PropertyType));
            return model;
        }

        /// <summary>Parameters "@p0", 5, "@p1", 9... for a quoted id list "'5','9'".</summary>
        public static object[] idParams(string ids)
        {
            return ids.Split(',').SelectMany((id, i) => new object[] { "@p" + i, long.Parse(id.Trim('\'', ' ')) }).ToArray();
        }

        /// <summary>"@p0,@p1..." naming the parameters that idParams gives.</summary>
        public static string idNames(object[] args)
        {
            return string.Join(",", args.Where((a, i) => i % 2 == 0));
        }
    }
}

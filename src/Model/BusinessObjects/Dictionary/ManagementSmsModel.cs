using System;
using System.Collections.Generic;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>An SMS campaign: its name, date, message (SmsID) and the recipient rows.</summary>
    public class ManagementSmsModel
    {
        public int ManagementSmsID { get; set; }
        public string ManagementSmsName { get; set; }
        public DateTime RefDate { get; set; }
        public int SmsID { get; set; }
        public int UserID { get; set; }
        public IList<ManagementSmsDetailModel> Details { get; set; }
    }
}

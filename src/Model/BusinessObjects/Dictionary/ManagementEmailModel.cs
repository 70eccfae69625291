using System;
using System.Collections.Generic;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>A mailing: its name, date, message (EmailID) and the recipient rows.</summary>
    public class ManagementEmailModel
    {
        public int ManagementEmailID { get; set; }
        public string ManagementEmailName { get; set; }
        public DateTime RefDate { get; set; }
        public int EmailID { get; set; }
        public int UserID { get; set; }
        public int OptionID { get; set; }
        public IList<ManagementEmailDetailModel> Details { get; set; }
    }
}

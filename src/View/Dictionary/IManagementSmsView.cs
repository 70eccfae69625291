using System;
using System.Collections.Generic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.View.Dictionary
{
    /// <summary>Detail form of an SMS campaign; Details gives the ticked rows.</summary>
    public interface IManagementSmsView
    {
        IList<ManagementSmsDetailModel> Details { get; set; }
        int UserID { get; set; }
        DateTime RefDate { get; set; }
        int ManagementSmsID { get; set; }
        string ManagementSmsName { get; set; }
        int SmsID { get; set; }
    }
}

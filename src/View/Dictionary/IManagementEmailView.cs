using System;
using System.Collections.Generic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.View.Dictionary
{
    /// <summary>Detail form of a mailing; Details gives the ticked rows, OptionID the "name in the message" box.</summary>
    public interface IManagementEmailView
    {
        IList<ManagementEmailDetailModel> Details { get; set; }
        int UserID { get; set; }
        DateTime RefDate { get; set; }
        int ManagementEmailID { get; set; }
        string ManagementEmailName { get; set; }
        int EmailID { get; set; }
        bool OptionID { get; set; }
    }
}

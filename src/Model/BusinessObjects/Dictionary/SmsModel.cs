using System;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>An SMS message and the service it is sent through.</summary>
    public class SmsModel
    {
        public int SmsID { get; set; }
        public string SmsName { get; set; }
        public DateTime RefDate { get; set; }
        public int ServiceID { get; set; }
        public string SmsContent { get; set; }
    }
}

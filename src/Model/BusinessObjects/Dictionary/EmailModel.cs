/*
 * Plain data holder for one stored email message, named by EmailName, with its sender address and
 * RefDate as a DateTime.
 */
using System;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>An email message: sender address, subject and body.</summary>
    public class EmailModel
    {
        public int EmailID { get; set; }
        public string EmailName { get; set; }
        public string FromEmail { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime RefDate { get; set; }
    }
}

/*
 * Plain data holder for one sender account, holding the SMTP server, port and login that belong to
 * FromEmail.
 */
namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>A sender mail account; Password is stored encrypted.</summary>
    public class EmailListModel
    {
        public int EmailListID { get; set; }
        public string FromEmail { get; set; }
        public string SmtpServer { get; set; }
        public int Port { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
    }
}

/*
 * Plain data holder for one SMS service row, with properties only; ServiceListPresenter decrypts
 * ServicePass before putting it in the form.
 */
namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>One SMS sending service (ServicePass encrypted).</summary>
    public class ServiceListModel
    {
        public int ServiceID { get; set; }
        public string SenderName { get; set; }
        public string ServiceName { get; set; }
        public string ServiceURL { get; set; }
        public string ServiceAccount { get; set; }
        public string ServicePass { get; set; }
    }
}

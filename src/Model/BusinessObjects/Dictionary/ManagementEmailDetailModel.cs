namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>
    /// One recipient row of a mailing. The grid makes a column per property in this
    /// order and numbers the first one (STT).
    /// </summary>
    public class ManagementEmailDetailModel
    {
        public int STT { get; set; }
        public long ManagementEmailDetailID { get; set; }
        public int ManagementEmailID { get; set; }
        public string CustomerName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public long GroupID { get; set; }
        public string GroupName { get; set; }
        public string Status { get; set; }
        public string ErrorCode { get; set; }
    }
}

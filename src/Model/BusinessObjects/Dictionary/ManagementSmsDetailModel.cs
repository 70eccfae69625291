namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>
    /// One recipient row of an SMS campaign. The grid makes a column per property in this
    /// order and numbers the first one (STT).
    /// </summary>
    public class ManagementSmsDetailModel
    {
        public int STT { get; set; }
        public long ManagementSmsDetailID { get; set; }
        public int ManagementSmsID { get; set; }
        public string CustomerName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public long GroupID { get; set; }
        public string GroupName { get; set; }
        public string Status { get; set; }
        public string ErrorCode { get; set; }
    }
}

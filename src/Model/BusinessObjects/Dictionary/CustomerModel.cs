/*
 * Plain data holder for one customer row; GroupID is a long, matching GroupModel.GroupID.
 */
namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>A customer, member of one group.</summary>
    public class CustomerModel
    {
        public int CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public long GroupID { get; set; }
    }
}

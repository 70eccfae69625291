/*
 * Plain data holder for one management unit row, with properties only and no checks;
 * DepartmentModel refers to it through ManagementUnitID.
 */
namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>One management unit.</summary>
    public class ManagementUnitModel
    {
        public int ManagementUnitID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
}

using System.Collections.Generic;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>One role with the nav item names it permits.</summary>
    public class RoleModel
    {
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public IList<string> Permissions { get; set; }
    }
}

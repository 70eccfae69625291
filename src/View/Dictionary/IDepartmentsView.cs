using System.Collections.Generic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.View.Dictionary
{
    /// <summary>Department list; setting Departments reloads it.</summary>
    public interface IDepartmentsView
    {
        IList<DepartmentModel> Departments { set; }
    }
}

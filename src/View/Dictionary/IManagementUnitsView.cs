using System.Data;

namespace PelraTo.Application.View.Dictionary
{
    /// <summary>Management unit list; setting ManagementUnits shows those rows.</summary>
    public interface IManagementUnitsView
    {
        DataTable ManagementUnits { set; }
    }
}

/*
 * Pushes every management unit into the view on each Display call, using a fresh
 * ManagementUnitLogic each time with no caching or filtering.
 */
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.View.Dictionary;

namespace PelraTo.Application.Presenter.Dictionary.ManagementUnit
{
    /// <summary>Loads the management units into the list view.</summary>
    public class ManagementUnitPresenter
    {
        private readonly IManagementUnitsView _view;

        public ManagementUnitPresenter(IManagementUnitsView view)
        {
            _view = view;
        }

        public void Display()
        {
            _view.ManagementUnits = new ManagementUnitLogic().getAll();
        }
    }
}

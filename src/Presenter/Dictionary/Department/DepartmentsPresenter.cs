using PelraTo.Application.View.Dictionary;

namespace PelraTo.Application.Presenter.Dictionary.Department
{
    /// <summary>Loads the department list; the view's Departments setter reads the table itself.</summary>
    public class DepartmentsPresenter
    {
        private readonly IDepartmentsView _view;

        public DepartmentsPresenter(IDepartmentsView view)
        {
            _view = view;
        }

        public void Display()
        {
            _view.Departments = null;
        }
    }
}

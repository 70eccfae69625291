using System;
using System.Collections.Generic;
using System.Data;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.View.Dictionary;

namespace PelraTo.Application.Presenter.Dictionary
{
    /// <summary>Fills the mailing detail form with a new mailing or a saved one.</summary>
    public class ManagementEmailPresenter
    {
        private readonly IManagementEmailView _view;

        public ManagementEmailPresenter(IManagementEmailView view)
        {
            _view = view;
        }

        /// <summary>A new mailing: no name, today, no rows; setting EmailID fills the lookups.</summary>
        public void Display()
        {
            _view.ManagementEmailName = "";
            _view.RefDate = DateTime.Today;
            _view.EmailID = 0;
            _view.Details = new List<ManagementEmailDetailModel>();
        }

        /// <summary>Mailing <paramref name="id"/> with its rows as stored (Status, ErrorCode).</summary>
        public void Display(int id)
        {
            var logic = new ManagementEmailLogic();
            DataRow row = logic.getByID(id).Rows[0];
            _view.ManagementEmailID = id;
            _view.ManagementEmailName = row["ManagementEmailName"].ToString();
            _view.RefDate = Convert.ToDateTime(row["RefDate"]);
            _view.UserID = Convert.ToInt32(row["UserID"]);
            _view.OptionID = Convert.ToInt32(row["OptionID"]) == 1;
            _view.EmailID = Convert.ToInt32(row["EmailID"]);
            _view.Details = logic.getDetails(id);
        }
    }
}

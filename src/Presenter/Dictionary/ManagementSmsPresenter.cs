using System;
using System.Collections.Generic;
using System.Data;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.View.Dictionary;

namespace PelraTo.Application.Presenter.Dictionary
{
    /// <summary>Fills the SMS campaign detail form with a new campaign or a saved one.</summary>
    public class ManagementSmsPresenter
    {
        private readonly IManagementSmsView _view;

        public ManagementSmsPresenter(IManagementSmsView view)
        {
            _view = view;
        }

        /// <summary>A new campaign: no name, today, no rows; setting SmsID fills the lookups.</summary>
        public void Display()
        {
            _view.ManagementSmsName = "";
            _view.RefDate = DateTime.Today;
            _view.SmsID = 0;
            _view.Details = new List<ManagementSmsDetailModel>();
        }

        /// <summary>Campaign <paramref name="id"/> with its rows as stored (Status, ErrorCode).</summary>
        public void Display(int id)
        {
            var logic = new ManagementSmsLogic();
            DataRow row = logic.getByID(id).Rows[0];
            _view.ManagementSmsID = id;
            _view.ManagementSmsName = row["ManagementSmsName"].ToString();
            _view.RefDate = Convert.ToDateTime(row["RefDate"]);
            _view.UserID = Convert.ToInt32(row["UserID"]);
            _view.SmsID = Convert.ToInt32(row["SmsID"]);
            _view.Details = logic.getDetails(id);
        }
    }
}

/*
 * Writes either a blank form or a stored SMS service into IServiceListView through its properties.
 * Display() resets the form for a new entry. Display(id) loads one row and puts the decrypted
 * password into both password fields, so the confirmation matches from the start.
 */
using System.Data;
using CyraTia.Option;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.View.Dictionary;

namespace PelraTo.Application.Presenter.Dictionary
{
    /// <summary>Fills the SMS service entry form.</summary>
    public class ServiceListPresenter
    {
        private readonly IServiceListView _view;

        public ServiceListPresenter(IServiceListView view)
        {
            _view = view;
        }

        /// <summary>Clears the form.</summary>
        public void Display()
        {
            _view.ServiceID = 0;
            // Chained assignment: each of the six text fields gets the empty string, and ServiceID
            // 0 marks a new entry.
            _view.SenderName = _view.ServiceName = _view.ServiceURL = _view.ServiceAccount = _view.ServicePass = _view.ConfirmPass = "";
        }

        /// <summary>Shows service <paramref name="id"/>, its password decrypted (the form encrypts what it reads).</summary>
        public void Display(int id)
        {
            // Throws when no row has that id, since Rows[0] is read without a check.
            DataRow row = new ServiceListLogic().getByID(id).Rows[0];
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            _view.ServiceID = id;
            _view.SenderName = row["SenderName"].ToString();
            _view.ServiceName = row["ServiceName"].ToString();
            _view.ServiceURL = row["ServiceURL"].ToString();
            _view.ServiceAccount = row["ServiceAccount"].ToString();
            _view.ServicePass = _view.ConfirmPass = crypto.Decrypting(row["ServicePass"].ToString(), crypto.KEY_CRYPTO);
        }
    }
}

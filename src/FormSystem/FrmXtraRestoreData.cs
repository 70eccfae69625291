namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>Loads a file made by FrmXtraBackUpData back into the database.</summary>
    public class FrmXtraRestoreData : FrmXtraBackUpData
    {
        public FrmXtraRestoreData() : base(true) { }
    }
}

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public class FrmManagementEmail : PelraTo.Application.WindowsForm.FormBase.FormList.FrmBaseList
    {
    }
}

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public class FrmManagementSms : PelraTo.Application.WindowsForm.FormBase.FormList.FrmBaseList
    {
    }
}

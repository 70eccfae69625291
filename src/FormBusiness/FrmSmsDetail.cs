namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public class FrmSmsDetail : PelraTo.Application.WindowsForm.FormBase.FormDetail.FrmXtraBaseCategoryDetail
    {
    }
}

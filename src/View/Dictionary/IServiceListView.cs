namespace PelraTo.Application.View.Dictionary
{
    /// <summary>Entry form of an SMS service; ServicePass and ConfirmPass read back encrypted.</summary>
    public interface IServiceListView
    {
        int ServiceID { get; set; }
        string SenderName { get; set; }
        string ServiceName { get; set; }
        string ServiceURL { get; set; }
        string ServiceAccount { get; set; }
        string ServicePass { get; set; }
        string ConfirmPass { get; set; }
    }
}

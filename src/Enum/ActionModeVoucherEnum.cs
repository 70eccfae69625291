namespace CyraTia.Enum
{
    /// <summary>Mode of a voucher detail form; Update is Edit.</summary>
    public enum ActionModeVoucherEnum { Insert, Edit, Update = Edit }
}

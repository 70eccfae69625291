namespace CyraTia.Enum
{
    /// <summary>Kind of voucher a voucher detail form edits.</summary>
    public enum RefType { Account, ManagementEmail }
}

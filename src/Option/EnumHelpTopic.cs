namespace PelraTo.Option
{
    /// <summary>Help topic ids of the forms.</summary>
    public static class EnumHelpTopic
    {
        public const int ManagementUser = 2;
    }
}

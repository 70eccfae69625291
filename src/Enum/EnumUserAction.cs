namespace PelraTo.Enum
{
    /// <summary>User actions recorded in LogSystem.EventAction.</summary>
    public static class EnumUserAction
    {
        public const int AddNew = 1;
        public const int Edit = 2;
        public const int Delete = 3;
        public const int ViewForm = 4;
    }
}

namespace CyraTia.Enum
{
    /// <summary>Mode of a category detail form; Update is Edit.</summary>
    public enum ActionModeEnum { Add, Edit, Update = Edit }
}

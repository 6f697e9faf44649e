namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// A command with a checked state, for toggle buttons and checkable menu items.
    /// </summary>
    public interface IRalsatraCheckedCommand : IRalsatraCommand
    {
        bool IsChecked { get; set; }
    }
}

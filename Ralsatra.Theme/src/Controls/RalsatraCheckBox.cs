namespace Ralsatra.Theme.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The check box the views place; it looks and behaves as a CheckBox.
    /// </summary>
    public class RalsatraCheckBox : CheckBox
    {
    }
}

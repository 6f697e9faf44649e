namespace Ralsatra.Theme.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The radio button the views place; it looks and behaves as a RadioButton.
    /// </summary>
    public class RalsatraRadioButton : RadioButton
    {
    }
}

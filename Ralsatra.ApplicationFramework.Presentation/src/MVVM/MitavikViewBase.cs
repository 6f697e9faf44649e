namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// The view base under the name the XAML roots of the views use; it is the
    /// <see cref="QiaViewBase"/> itself and adds nothing to it.
    /// </summary>
    public class MitavikViewBase : QiaViewBase
    {
    }
}

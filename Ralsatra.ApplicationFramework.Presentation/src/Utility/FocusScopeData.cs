using System.Windows;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// A focus scope and the element that has the logical focus in it.
    /// </summary>
    public class FocusScopeData
    {
        public DependencyObject FocusScope { get; set; }

        public IInputElement FocusedElement { get; set; }
    }
}

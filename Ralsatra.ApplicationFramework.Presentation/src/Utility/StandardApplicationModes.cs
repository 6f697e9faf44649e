using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Specifies the standard named <see cref="ApplicationMode"/>s.
    /// </summary>
    public static class StandardApplicationModes
    {
        /// <summary>
        /// One shared instance, so every caller of DefaultApplicationMode gets the same object.
        /// </summary>
        private static readonly ApplicationMode closedMode = new ApplicationMode("Closed", Labels.ApplicationMode_Closed);
        
        /// <summary>
        /// Gets the default <see cref="ApplicationMode"/>.
        /// </summary>
        public static ApplicationMode DefaultApplicationMode
        {
            get
            {
                // The default mode is Closed.
                return StandardApplicationModes.closedMode;
            }
        }
    }
}

namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// A standard set of region names.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053", Justification = "DEV: Complete privacy of constructor is not feasable. By convention, client should extend this class.")]
    public class StandardRegionNames
    {
        /// <summary>
        /// Region that allows for interaction between
        /// the user and the system in the environment.
        /// </summary>
        public const string EnvironmentRegion = "EnvironmentRegion";

        /// <summary>
        /// Region for modal dialog.
        /// </summary>
        public const string ModalDialogRegion = "ModalDialogRegion";

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardRegionNames"/> class.
        /// </summary>
        protected StandardRegionNames()
        {
        }
    }
}

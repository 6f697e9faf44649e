using System.Diagnostics.CodeAnalysis;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Class EmptyCommandArgument.
    /// </summary>
    public sealed class EmptyCommandArgument
    {
        #region Fields

        /// <summary>
        /// The empty field
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104", Justification = "OL: The reference is immutable.")]
        public static readonly EmptyCommandArgument Empty = new EmptyCommandArgument();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="EmptyCommandArgument" /> class from being
        /// created.
        /// </summary>
        private EmptyCommandArgument()
        {
        }

        #endregion Constructors
    }
}

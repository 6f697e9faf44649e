namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    #region NameSpaces

    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    #endregion

    /// <summary>
    /// Worktable socket content TO.
    /// </summary>
    public class SocketContentTO : ObjectModelBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SocketContentTO"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No need to change.")]
        public SocketContentTO()
        {

        }
        #endregion Constructors
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// The members that QIACubeHTController.PrepareWorkTableSetup.cs and a piece of RunViewModel use and no piece declares.
    /// </summary>
    public partial class QIACubeHTController
    {
        /// <summary>
        /// The worktable the controller holds; cleared once a worktable setup has been prepared.
        /// </summary>
        private WorkTableTO WorkTable
        {
            get { return this._workTableTo; }
            set { this._workTableTo = value; }
        }

        /// <summary>
        /// Cancels the run that the application can no longer follow: the run counts as aborted
        /// and as no longer started, and the reactions still in processing become invalid.
        /// </summary>
        public void CancelRun()
        {
            this.RunStatus = RunStatus.Aborted;
            this.IsRunStarted = false;
            this.SetStateToInvalid();
        }
    }
}

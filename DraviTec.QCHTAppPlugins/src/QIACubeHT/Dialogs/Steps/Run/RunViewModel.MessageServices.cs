namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using System;
    using System.Media;
    using System.Windows;
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Controllers;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using PluginLabels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;

    /// <summary>
    /// The members that the run view model's message and run state pieces use and no piece
    /// declares. Names that read state another piece holds read that one field.
    /// </summary>
    public partial class RunViewModel
    {
        /// <summary>
        /// The monitoring proxy of the core engine whose message classes the view subscribed.
        /// </summary>
        private ICoreEngineMonitoringProxy _monitoring
        {
            get { return this.coreEngineMonitoringProxy; }
        }

        /// <summary>
        /// The lab broker (remote state monitor) that is told of the run's events and its end.
        /// </summary>
        private IRemoteStateMonitorController LabBroker
        {
            get { return this.Container.Resolve<IRemoteStateMonitorController>(); }
        }

        /// <summary>
        /// The id under which the run is known to the lab broker: the run's id.
        /// </summary>
        private Guid LIMSRunID
        {
            get { return this.runID; }
            set { this.runID = value; }
        }

        /// <summary>
        /// The service that mails the run's messages to the user.
        /// </summary>
        private ExchangeService ExchangeService
        {
            get { return new ExchangeService(this.Container.Resolve<IEmailNotification>(), this.LoadGlobalSettings()); }
        }

        /// <summary>
        /// The instrument the core engine is connected to, asked from the engine on each read.
        /// </summary>
        private Instrument ConnectedInstrument
        {
            get
            {
                ICoreEngineRobotAccessProxy robotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
                try
                {
                    return robotAccessProxy.FetchConnectedInstrument();
                }
                finally
                {
                    this.CloseConnection(robotAccessProxy);
                }
            }
        }

        /// <summary>
        /// Plays the alert sound file to its end.
        /// </summary>
        /// <param name="soundFilePath">The path of the wave file.</param>
        private void ReadSoundFile(string soundFilePath)
        {
            using (SoundPlayer soundPlayer = new SoundPlayer(soundFilePath))
            {
                soundPlayer.PlaySync();
            }
        }

        /// <summary>
        /// Shows the message in the error dialog, or for any other image in the information dialog.
        /// </summary>
        private MessageBoxResult MessageBox(RalsatraMessage ralsatraMessage, MessageBoxButton button, MessageBoxImage image)
        {
            if (image == MessageBoxImage.Error)
            {
                return this.ErrorDialogViewModel.ShowError(ralsatraMessage, PluginLabels.ErrorDialog_HeaderName_lbl);
            }

            return this.Container.Resolve<IInformationDialogViewModel>().ShowInformation(ralsatraMessage, string.Empty);
        }
    }
}

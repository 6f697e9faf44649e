/*
 * Each ShowDialog call clears the previous selection, refills the plate, tube and adapter lists
 * from a labware management proxy resolved from the container, and then shows the dialog modally.
 * The three Selected properties hold the state that the view binds to, the OK check reads and the
 * caller takes afterwards. If the proxy throws a communication or timeout error, the error is
 * logged, an error dialog is shown, and the browser still opens with whatever was loaded. The
 * proxy connection is closed after every load.
 */
namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser
{
    using System;
    using System.Collections.ObjectModel;
    using System.ServiceModel;
    using System.Windows;
    using Unity;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Resources = DraviTec.CoreApp.Configuration.Resources;

    /// <summary>
    /// View model of the labware browser. <see cref="ShowDialog"/> loads the plates, tubes and
    /// adapters the labware management of the core engine offers and shows them; the caller
    /// reads the selection after the dialog was closed with OK.
    /// </summary>
    public class LabwareBrowserViewModel : ModalDialogViewModelBase, ILabwareBrowserViewModel
    {
        /// <summary>
        /// The lists are readonly and are cleared and refilled in place, so bindings keep pointing
        /// at the same collection objects across loads.
        /// </summary>
        private readonly ObservableCollection<Plate> _plates = new ObservableCollection<Plate>();
        private readonly ObservableCollection<Tube> _tubes = new ObservableCollection<Tube>();
        private readonly ObservableCollection<Adapter> _adapters = new ObservableCollection<Adapter>();
        private Plate _selectedPlate;
        private Tube _selectedTube;
        private Adapter _selectedAdapter;

        public LabwareBrowserViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            // A single filter is created per view model and is passed to every load, so a change
            // to FilterOption takes effect at the next ShowDialog call.
            FilterOption = new LabwareManagerFilterOption();
        }

        /// <summary>
        /// The filter the labware lists are loaded with.
        /// </summary>
        public LabwareManagerFilterOption FilterOption { get; private set; }

        public ObservableCollection<Plate> Plates
        {
            get { return _plates; }
        }

        public ObservableCollection<Tube> Tubes
        {
            get { return _tubes; }
        }

        public ObservableCollection<Adapter> Adapters
        {
            get { return _adapters; }
        }

        /// <summary>
        /// The plate control of the view that shows the selected labware; set by the view.
        /// </summary>
        public CustomPlateControl MixPlateControl { get; set; }

        public Plate SelectedPlate
        {
            get { return _selectedPlate; }
            set
            {
                // The change notification fires even when the same value is set again.
                _selectedPlate = value;
                OnPropertyChanged("SelectedPlate");
            }
        }

        public Tube SelectedTube
        {
            get { return _selectedTube; }
            set
            {
                _selectedTube = value;
                OnPropertyChanged("SelectedTube");
            }
        }

        public Adapter SelectedAdapter
        {
            get { return _selectedAdapter; }
            set
            {
                _selectedAdapter = value;
                OnPropertyChanged("SelectedAdapter");
            }
        }

        /// <summary>
        /// The caption is stored first so that the activation and deactivation log entries carry
        /// it. The selection is reset before loading, so a choice from an earlier opening never
        /// comes back as this call's result.
        /// </summary>
        public MessageBoxResult ShowDialog(string caption)
        {
            DisplayName = caption;
            SelectedPlate = null;
            SelectedTube = null;
            SelectedAdapter = null;
            // Loading runs before ShowModal and finishes before the dialog appears. After a
            // failure part-way through, for example during the tube loop, the plates already added
            // stay in the list.
            LoadLabware();
            return ShowModal();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, DisplayName));
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, DisplayName));
        }

        /// <summary>
        /// Any result other than OK is logged with the Cancel message key. The result itself is not
        /// stored here before Close.
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            var messageKey = result == MessageBoxResult.OK
                ? Resources.LogMessages.MessageKeys.LabwareBrowser_Ok_button_Clicked_msg
                : Resources.LogMessages.MessageKeys.LabwareBrowser_Cancel_button_Clicked_msg;
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInput, new RalsatraMessage(messageKey));
            Close();
        }

        /// <summary>
        /// OK needs a plate, or a tube with its adapter.
        /// </summary>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // For example, OK with only a tube selected returns false until an adapter is chosen
            // as well. OK with a plate returns true whatever the tube and adapter are, and Cancel
            // always returns true.
            return result != MessageBoxResult.OK || SelectedPlate != null || (SelectedTube != null && SelectedAdapter != null);
        }

        private void LoadLabware()
        {
            // Clearing first keeps a repeated ShowDialog from appending duplicates to the lists of
            // an earlier opening.
            Plates.Clear();
            Tubes.Clear();
            Adapters.Clear();

            // A fresh proxy is resolved for each load and closed in the finally block below.
            ICoreEngineLabwareManagementProxy proxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                foreach (Plate plate in proxy.GetAllPlateForLabwareManager(FilterOption, true))
                {
                    Plates.Add(plate);
                }

                foreach (Tube tube in proxy.GetAllTubeForLabwareManager(FilterOption, true))
                {
                    Tubes.Add(tube);
                }

                foreach (Adapter adapter in proxy.GetAllAdapterForLabwareManager(FilterOption))
                {
                    Adapters.Add(adapter);
                }
            }
            catch (CommunicationException ex)
            {
                // Only communication and timeout exceptions are handled here. Any other exception
                // propagates out of ShowDialog, after the finally block has closed the connection.
                HandleLoadFailure(ex);
            }
            catch (TimeoutException ex)
            {
                HandleLoadFailure(ex);
            }
            finally
            {
                // This runs on success, after a handled failure, and when an exception escapes, so
                // no load leaves the connection open.
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        /// <summary>
        /// The exception is logged under the I/O category and the user gets a fixed headline.
        /// Nothing is retried, and the lists keep whatever was added before the failure.
        /// </summary>
        private void HandleLoadFailure(Exception ex)
        {
            RalsatraMessage headLine = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.LabwareBrowserLoad_Failed_msg);
            GetLogger().Log(RalsatraLogCategory.I_O, ex);
            Container.Resolve<IErrorDialogViewModel>().ShowError(headLine, Resources.Labels.ErrorDialog_HeaderName_lbl);
        }
    }
}

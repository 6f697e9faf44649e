using System;
using System.Collections.Specialized;
using Unity;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Internationalization;
using System.Linq;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps
{
    /// <summary>
    /// Class which holds the logic for the pages displayed during HEPA filter replacement.
    /// </summary>
    public class HEPAFilterPageViewModel : HEPAFilterPageViewModelBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of HEPAFilterPageViewModel.
        /// </summary>
        /// <param name="container">Unity container.</param>
        public HEPAFilterPageViewModel(IUnityContainer container) : base(container)
        {
        }
        #endregion

        #region HeaderTexts
        /// <summary>
        /// Initializes header texts.
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
            // Each header is looked up later by the state that preceded Stopped or
            // InstrumentDisconnectError, so every state that can precede those two needs an entry
            // here. Dictionary.Add throws on a duplicate key, so this must run only once per
            // dictionary.
            HeaderTexts.Add(HEPAFilterState.Initial, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InitialState_Header);
            HeaderTexts.Add(HEPAFilterState.InstrumentConnected, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InstrumentConnected_Header);
            HeaderTexts.Add(HEPAFilterState.ReplacingHEPAFilter, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_ReplacingHEPAFilter_Header);
            HeaderTexts.Add(HEPAFilterState.Stopped, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_Stopped_Header);
            HeaderTexts.Add(HEPAFilterState.Finished, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_Finished_Header);
            HeaderTexts.Add(HEPAFilterState.InstrumentDisconnectError, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InstrumentDisconnectError_HeaderText);
        }
        #endregion

        #region BodyTexts
        /// <summary>
        /// Initializes body texts.
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            // Stopped and InstrumentDisconnectError have no body here on purpose; their text
            // depends on the previous step and is added in HistoryPath_CollectionChanged.
            BodyTexts.Add(HEPAFilterState.Initial, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InitialState_Body);
            BodyTexts.Add(HEPAFilterState.InstrumentConnected, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InstrumentConnected_Body);
            BodyTexts.Add(HEPAFilterState.ReplacingHEPAFilter, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_ReplacingHEPAFilter_Body);
            BodyTexts.Add(HEPAFilterState.Finished, DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_Finished_Body);
        }
        #endregion

        #region HistoryPath Changes
        /// <summary>
        ///<c>HistoryPath_CollectionChanged</c> updates the bodytext in the 
        ///following scenarios
        /// 1.when the workflow is stopped.
        /// 2.when the instrument could not be disconnected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The collection change arguments.</param>
        public override void HistoryPath_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Controller.HistoryPath.Count > 0)
            {
                if (Controller.CurrentState == HEPAFilterState.Stopped && Controller.HistoryPath.Count > 1)
                {
                    // The body is built once and then kept, so a later change to the history does
                    // not rebuild it with a different previous step.
                    if (!BodyTexts.ContainsKey(HEPAFilterState.Stopped))
                    {
                        // Count - 2 is the entry just before Stopped. For example, history
                        // [Initial, InstrumentConnected, Stopped] has Count 3, and index 1 gives
                        // InstrumentConnected, whose header is put in the message.
                        HEPAFilterState CurrentStateBeforeChange = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 2).State;
                        var StoppedMessage = new RalsatraMessage(DraviTec.QCHTCorePlugins.Service.Resources.Labels.MessageKeys.HEPAFilter_Stopped_Body, HeaderTexts[CurrentStateBeforeChange], DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InitialState_Header);
                        BodyTexts.Add(HEPAFilterState.Stopped, StoppedMessage.ToStringUI());
                    }
                }
                if (Controller.CurrentState == HEPAFilterState.InstrumentDisconnectError && Controller.HistoryPath.Count > 2)
                {
                    if (!BodyTexts.ContainsKey(HEPAFilterState.InstrumentDisconnectError))
                    {
                        // Count - 3 skips both the error entry and the checking step before it.
                        // For example, [Initial, ReplacingHEPAFilter,
                        // CheckingInstrumentConnection, InstrumentDisconnectError] has Count 4,
                        // and index 1 gives ReplacingHEPAFilter.
                        HEPAFilterState CurrentStateBeforeChange = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 3).State;
                        var InstrumentDisconnectErrorMessage = new RalsatraMessage(DraviTec.QCHTCorePlugins.Service.Resources.Labels.MessageKeys.HEPAFilter_InstrumentDisconnectError_Body, HeaderTexts[CurrentStateBeforeChange], DraviTec.QCHTCorePlugins.Service.Resources.Labels.HEPAFilter_InitialState_Header);
                        BodyTexts.Add(HEPAFilterState.InstrumentDisconnectError, InstrumentDisconnectErrorMessage.ToStringUI());
                    }
                }
            }
            // The base handler runs after the body text is added, so whatever it refreshes can
            // already find the text for the new state.
            base.HistoryPath_CollectionChanged(sender, e);
        }
        #endregion
    }
}

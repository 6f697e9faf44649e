/*
 * Builds the header and body text tables for the UV lamp cleaning step, one entry per lamp state,
 * in the HeaderTexts and BodyTexts collections held by the base class. Most headers and bodies are
 * plain labels. The initial and switched-on bodies are formatted with the cleaning duration, which
 * comes from the settings service of a core plugin. That lookup goes through the container passed
 * to the constructor, so the plugin manager and that plugin must be resolvable when body texts are
 * built.
 */
using Unity;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.QCHTCorePlugins.Service.Resources;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using System.Linq;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.UVLamp
{
    public class UVLampViewModel : UVLampViewModelBase
    {
        public UVLampViewModel(IUnityContainer container) : base(container) { }

        /// <summary>
        /// Headers are used as plain labels with no arguments. Interrupted and
        /// InstrumentNotConnected both map to the same connection-failed header, so those two
        /// states show the same title.
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
            HeaderTexts.Add(UVLampState.Initial, Labels.UVLamp_InitialState_Header);
            HeaderTexts.Add(UVLampState.Switched_On, Labels.UVLamp_SwitchedOnState_Header);
            HeaderTexts.Add(UVLampState.Finished, Labels.UVLamp_FinishedState_Header);
            HeaderTexts.Add(UVLampState.Finished_And_Shutting_Down, Labels.UVLamp_FinishedAndShuttingDown_Header);
            HeaderTexts.Add(UVLampState.Stopped, Labels.UVLamp_Stopeed_Header);
            HeaderTexts.Add(UVLampState.Interrupted, Labels.UVLamp_ConnectionFailedTemplate_Header);
            HeaderTexts.Add(UVLampState.LidOpen, Labels.UVLamp_LidOpen_Header);
            HeaderTexts.Add(UVLampState.InstrumentNotConnected, Labels.UVLamp_ConnectionFailedTemplate_Header);
        }

        /// <summary>
        /// The duration is read once, before any message is built, and passed as the only argument
        /// to both the initial and switched-on bodies. For example, a stored duration of 30 yields
        /// both texts with 30 in place of their first placeholder.
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            int uvLampcleaningDuration = LoadUVLampDuration();
            string uvLampBodyInitialState = new RalsatraMessage(Resources.Labels.MessageKeys.UVLamp_InitialState_Body, new object[] { uvLampcleaningDuration }).ToStringUI();
            string uvLampBodySwitchedOnState = new RalsatraMessage(Resources.Labels.MessageKeys.UVLamp_SwitchedOnState_Body, new object[] { uvLampcleaningDuration }).ToStringUI();
            // The stopped and lid-open bodies take the application name label as their single
            // argument instead of the duration.
            string uvLampBodyStoppedState = new RalsatraMessage(Resources.Labels.MessageKeys.UVLamp_Stopeed_Body, new object[] { Resources.Labels.ApplicationNameSyringe }).ToStringUI();
            string uvLampBodyIntrruptedState = new RalsatraMessage(Resources.Labels.MessageKeys.UVLamp_Stopeed_Body, new object[] { Resources.Labels.ApplicationNameSyringe }).ToStringUI();
            string uvLampBodyLidOpenState = new RalsatraMessage(Resources.Labels.MessageKeys.UVLamp_LidOpenError_Body, new object[] { Resources.Labels.ApplicationNameSyringe }).ToStringUI();

            BodyTexts.Add(UVLampState.Initial, uvLampBodyInitialState);
            BodyTexts.Add(UVLampState.Switched_On, uvLampBodySwitchedOnState);
            // The two finished states use plain labels, so their text does not depend on the
            // duration.
            BodyTexts.Add(UVLampState.Finished, Labels.UVLamp_FinishedState_Body);
            BodyTexts.Add(UVLampState.Finished_And_Shutting_Down, Labels.UVLamp_FinishedAndShuttingDown_Body);
            BodyTexts.Add(UVLampState.Stopped, uvLampBodyStoppedState);
            BodyTexts.Add(UVLampState.Interrupted, Labels.UVLamp_InstrumentNotConnectedTemplate_Body);
            BodyTexts.Add(UVLampState.LidCloseTimeout, uvLampBodyIntrruptedState);
            BodyTexts.Add(UVLampState.LidOpen, uvLampBodyLidOpenState);
            BodyTexts.Add(UVLampState.InstrumentNotConnected, Labels.UVLamp_ConnectionFailedTemplate_Body);
        }

        /// <summary>
        /// Returns the UV lamp cleaning duration from the global settings of the "Settings" core
        /// plugin of the QIAcubeHT in the "Config" environment, found as the experiment plug-in finds it.
        /// </summary>
        private int LoadUVLampDuration()
        {
            var pluginManager = Container.Resolve<IPluginManager>();
            // Three conditions must all hold: "Config" is among the plugin's environments, its
            // name is "Settings", and its key's instrument matches. Only the first such plugin is
            // used.
            var pluginInfo = (from pg in pluginManager.CorePlugins
                              where
                              pg.AvailableInEnvironments.Any(availableInEnvironments => availableInEnvironments == "Config") &&
                          pg.Name == "Settings" && pg.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT
                              select pg).FirstOrDefault();
            // The settings service is resolved for that plugin's key, cast with as to
            // CorePluginKey, rather than taken from the container directly.
            var settingsService = pluginManager.Resolve<ISettingsService>(pluginInfo.PluginKey as CorePluginKey);
            // The integer returned here is the value embedded in the initial and switched-on body
            // texts.
            return settingsService.LoadGlobalSettings().UVLampCleaningDuration.Value;
        }
    }
}

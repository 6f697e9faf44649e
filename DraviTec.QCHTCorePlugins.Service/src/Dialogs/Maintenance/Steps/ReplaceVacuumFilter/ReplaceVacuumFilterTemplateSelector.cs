/*
 * Picks the WPF data template for one step of the vacuum filter replacement by reading the State
 * of a StateWrapper item and returning the matching template property, which must be assigned
 * beforehand, for example in XAML. An item of any other type gets no template.
 */
using System.Windows;
using System.Windows.Controls;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// This is an instance of DataTemplateSelector. DataTemplateSelectors are usually 
    /// created in XAML to support WPF Binding. 
    /// </summary>
    public class ReplaceVacuumFilterTemplateSelector : DataTemplateSelector
    {
        #region Public Properties

        public DataTemplate InitialTemplate { get; set; }

        public DataTemplate InstrumentConnectedTemplate { get; set; }

        public DataTemplate ReplaceFilterTemplate { get; set; }

        public DataTemplate SuccessTemplate { get; set; }

        public DataTemplate StoppedTemplate { get; set; }

        public DataTemplate InstrumentDisconnectErrorTemplate { get; set; }

        public DataTemplate MoreStepsAheadTemplate { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The as-cast yields null instead of throwing, so items that are not
            // ReplaceVacuumFilterState wrappers fall into the check below.
            StateWrapper<ReplaceVacuumFilterState> ParsedItem = item as StateWrapper<ReplaceVacuumFilterState>;

            if (ParsedItem == null)
            {
                // No template is chosen for such items.
                return null;
            }

            // Each listed state maps to exactly one template property, so a property left
            // unassigned returns null for its state.
            switch (ParsedItem.State)
            {
                case ReplaceVacuumFilterState.Initial:
                    return this.InitialTemplate;

                case ReplaceVacuumFilterState.InstrumentConnected:
                    return this.InstrumentConnectedTemplate;

                case ReplaceVacuumFilterState.ReplacingVacuumFilter:
                    return this.ReplaceFilterTemplate;

                case ReplaceVacuumFilterState.Finished:
                    return this.SuccessTemplate;
            
                case ReplaceVacuumFilterState.Stopped:
                    return this.StoppedTemplate;

                case ReplaceVacuumFilterState.InstrumentDisconnectError:
                    return this.InstrumentDisconnectErrorTemplate;

                case ReplaceVacuumFilterState.MoreStatesAhead:
                    return this.MoreStepsAheadTemplate;

                // Any enum value not listed above, including an undefined numeric value cast to
                // the enum, is shown with the same template as MoreStatesAhead.
                default:
                    return this.MoreStepsAheadTemplate;
            }
        }

        #endregion Public Methods
    }
}

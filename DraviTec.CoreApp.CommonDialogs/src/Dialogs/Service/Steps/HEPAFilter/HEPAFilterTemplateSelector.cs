using System.Windows;
using System.Windows.Controls;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    /// <summary>
    /// HEPAFilterTemplateSelector class.
    /// </summary>
    public class HEPAFilterTemplateSelector
        : DataTemplateSelector
    {
        #region Properties

        /// <summary>
        /// Gets or sets the initial state template.
        /// </summary>
        /// <value>
        /// The initial state template.
        /// </value>
        public DataTemplate InitialTemplate { get; set; }

        /// <summary>Gets or sets the template for the instrument connected state.</summary>
        public DataTemplate InstrumentConnectedTemplate { get; set; }

        /// <summary>Gets or sets the HEPA Filter replace template.</summary>
        public DataTemplate ReplaceFilterTemplate { get; set; }

        /// <summary>Gets or sets the success template.</summary>
        public DataTemplate SuccessTemplate { get; set; }

        /// <summary>Gets or sets the default template for the stopped state.</summary>
        public DataTemplate StoppedTemplate { get; set; }

        /// <summary>Gets or sets the template for the instrument disconnect error state.</summary>
        public DataTemplate InstrumentDisconnectErrorTemplate { get; set; }

        /// <summary>Gets or sets the template shown when more states follow.</summary>
        public DataTemplate MoreStepsAheadTemplate { get; set; }

        #endregion

        #region DataTemplateSelector implementation

        /// <summary>
        /// Selects the template.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
             // Only StateWrapper items are matched. Any other item gets null, leaving WPF to its
             // default presentation. A template property left unset also yields null for its
             // state.
             if (item is StateWrapper<HEPAFilterState> componentStateInformation)
                 switch (componentStateInformation.State)
                 {
                    case HEPAFilterState.Initial:
                        return this.InitialTemplate;
                    case HEPAFilterState.InstrumentConnected:
                        return this.InstrumentConnectedTemplate;
                    case HEPAFilterState.ReplacingHEPAFilter:
                        return this.ReplaceFilterTemplate;
                    case HEPAFilterState.Finished:
                        return this.SuccessTemplate;
                    case HEPAFilterState.Stopped:
                        return this.StoppedTemplate;
                    case HEPAFilterState.InstrumentDisconnectError:
                        return this.InstrumentDisconnectErrorTemplate;
                    // This is the placeholder entry that the page view model appends while further
                    // states remain.
                    case HEPAFilterState.MoreStatesAhead:
                        return this.MoreStepsAheadTemplate;
                     default:
                         return this.MoreStepsAheadTemplate;//// In case of new states, fall back to MoreStepsAheadTemplate
                }

            return null;//// Do nothing when the item is not a StateWrapper.
        }

        #endregion DataTemplateSelector implementation
    }
}

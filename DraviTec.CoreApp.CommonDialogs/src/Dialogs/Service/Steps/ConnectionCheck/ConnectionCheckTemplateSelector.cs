/*
 * Chooses which WPF DataTemplate shows a connection check, based on the state held in a
 * StateWrapper<ConnectionCheckState> item. Each settable template property stands for one state,
 * and SelectTemplate maps the wrapped state to that property through a switch. Items of any other
 * type get no template, and states with no case of their own fall to MoreStepsAheadTemplate.
 */
using DraviTec.CoreApp.Infrastructure.Utility;
using System.Windows;
using System.Windows.Controls;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    public class ConnectionCheckTemplateSelector :
        DataTemplateSelector
    {
        public DataTemplate InitialTemplate
        {
            get; set;
        }

        public DataTemplate CheckingConnectionTemplate
        {
            get; set;
        }

        public DataTemplate SuccessTemplate
        {
            get; set;
        }

        public DataTemplate FailureTemplate
        {
            get; set;
        }

        public DataTemplate StoppedTemplate
        {
            get; set;
        }

        public DataTemplate InstrumentNotConnectedTemplate
        {
            get; set;
        }

        /// <summary>
        /// Fallback template for every ConnectionCheckState value that has no case of its own in
        /// SelectTemplate.
        /// </summary>
        public DataTemplate MoreStepsAheadTemplate
        {
            get; set;
        }

        public DataTemplate ConnectionFailureTemplate
        {
            get; set;
        }

        public DataTemplate LidOpenFailureTemplate
        {
            get; set;
        }

        public DataTemplate CloseLidTemplate
        {
            get; set;
        }

        /// <summary>
        /// Returns whatever the matching property holds, so a state whose template property was
        /// never set yields null.
        /// </summary>
        public override DataTemplate SelectTemplate
            (object item, DependencyObject container)
        {
            // The as-cast gives null for a null item or any other type instead of throwing.
            var itemAsState =
                item as StateWrapper<ConnectionCheckState>;

            if (itemAsState == null)
            {
                return null;
            }
            switch (itemAsState.State)
            {
                case ConnectionCheckState.Initial:
                    return InitialTemplate;

                case ConnectionCheckState.CheckingConnection:
                    return CheckingConnectionTemplate;

                case ConnectionCheckState.Success:
                    return SuccessTemplate;

                case ConnectionCheckState.Failure:
                    return FailureTemplate;

                case ConnectionCheckState.Stopped:
                    return StoppedTemplate;

                case ConnectionCheckState.InstrumentNotConnected:
                    return InstrumentNotConnectedTemplate;

                case ConnectionCheckState.ConnectionFailure:
                    return ConnectionFailureTemplate;

                case ConnectionCheckState.LidOpenFailure:
                    return LidOpenFailureTemplate;

                case ConnectionCheckState.CloseLid:
                    return CloseLidTemplate;

                // Reached by every state not named above, which then shows MoreStepsAheadTemplate.
                default:
                    return MoreStepsAheadTemplate;
            }
        }
    }
}

/*
 * Stops the attached window from closing directly and hands the shutdown to
 * IApplicationManager.CloseApplication instead. The Closing handler cancels the event, logs a
 * debug message, and queues the close request on the dispatcher. The CustomMessage property is
 * passed to the application manager only when UseCustomMessage is also set to true.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Interactivity;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static Ralsatra.ApplicationFramework.Presentation.Resources.TechnicalMessages;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Intercepts closing of window.
    /// </summary>
    public class WindowClosingBehavior : Behavior<Window>
    {
        /// <summary>
        /// This message is used only while UseCustomMessage is true; if it is set while the flag is
        /// false, it is ignored.
        /// </summary>
        public static readonly DependencyProperty CustomMessageProperty = 
            DependencyProperty.Register("CustomMessage", typeof(RalsatraMessageBase), typeof(WindowClosingBehavior), new UIPropertyMetadata(null));
        /// <summary>
        /// Defaults to false, so by default the parameterless CloseApplication overload is used.
        /// </summary>
        public static readonly DependencyProperty UseCustomMessageProperty =
            DependencyProperty.Register("UseCustomMessage", typeof(bool), typeof(WindowClosingBehavior), new UIPropertyMetadata(false));

        protected override void OnAttached()
        {
            base.OnAttached();
            base.AssociatedObject.Closing += AssociatedWindow_Closing;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            base.AssociatedObject.Closing -= AssociatedWindow_Closing;
        }

        public RalsatraMessageBase CustomMessage
        {
            get { return (RalsatraMessageBase)GetValue(CustomMessageProperty); }
            set { SetValue(CustomMessageProperty, value); }
        }
        
        public bool UseCustomMessage
        {
            get { return (bool)GetValue(UseCustomMessageProperty); }
            set { SetValue(UseCustomMessageProperty, value); }
        }

        private void AssociatedWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancel closing and call shutdown of application manager which initiates closing of each loaded presenter.
            e.Cancel = true;

            var logger = ServiceLocator.Current.GetInstance<IRalsatraLoggerFacade>();
            logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Application, new RalsatraMessage(MessageKeys.WindowClosingBehavior_InterceptedClosingApplicationLogMessage));

            // BeginInvoke runs the close request after this Closing handler has returned, not
            // inside the Closing event.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
                                                              {
                                                                  var applicationManager = ServiceLocator.Current.GetInstance<IApplicationManager>();

                                                                  // Both conditions must hold to use the custom
                                                                  // overload; a true flag with a null message falls
                                                                  // through to the default call below.
                                                                  if (UseCustomMessage && CustomMessage != null)
                                                                  {
                                                                      applicationManager.CloseApplication(true, CustomMessage);
                                                                    return;
                                                                  }
                                                                  
                                                                  applicationManager.CloseApplication();
                                                              }));
        }
    }
}

/*
 * Guards tab switching in the experiments environment view. Before the current tab changes, work
 * table and run checks are published through the event aggregator, along with a StepChangedEvent,
 * and the change is cancelled if either check asks for it.
 */
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Unity; using Unity.Lifetime;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Infrastructure.Events;
using Microsoft.Practices.Composite.Events;
using System.ComponentModel;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
    /// <summary>
    /// Interaction logic for ExperimentsEnvironmentTabView.xaml
    /// </summary>
    public partial class ExperimentsEnvironmentTabView : QiaViewBase, IExperimentsEnvironmentTabView
    {
        public ExperimentsEnvironmentTabView()
        {
            InitializeComponent();
            // Hooking the items view's CurrentChanging, rather than SelectionChanged, lets the
            // handler cancel before the current item moves.
            this.ExperimentTabControl.Items.CurrentChanging += Items_CurrentChanging;
        }

        private void Items_CurrentChanging(object sender, CurrentChangingEventArgs e)
        {
            DeactivateWorkTableCheckEventArgs argsWorkTable = new DeactivateWorkTableCheckEventArgs(false);
            // Both checks are always published before either result is examined, and
            // StepChangedEvent goes out with a null payload whatever the outcome.
            ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEventAggregator>().GetEvent<DeactivateWorkTableCheckEvent>().Publish(argsWorkTable);

            DeactivateRunCheckEventArgs arrsRunOptimize = new DeactivateRunCheckEventArgs(false);
            ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEventAggregator>().GetEvent<DeactivateRunCheckEvent>().Publish(arrsRunOptimize);

            ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEventAggregator>().GetEvent<StepChangedEvent>().Publish(null);

            if (argsWorkTable.IsCancelWorkTablePlan || arrsRunOptimize.IsDeactivateRun)
            {
                // During CurrentChanging the view's CurrentItem is still the old tab. Reassigning
                // it to SelectedItem keeps the control's selection in line with the cancelled
                // move.
                var temp = ((System.ComponentModel.ICollectionView)sender).CurrentItem;
                e.Cancel = true;
                ExperimentTabControl.SelectedItem = temp;
            }
        }
    }
}

using System.Windows;
using System.Windows.Markup;
using DraviTec.CoreApp.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
	#region class
	/// <summary>
	/// Interaction logic for UVLampView.xaml
	/// </summary>
	public partial class UVLampView : MitavikViewBase, IUVLampView
	{
		#region ctor

		public UVLampView()
		{
			InitializeComponent();
		}
		#endregion

		#region event handler

		/// <summary>
		/// Loaded can fire again when the view is re-attached to the visual tree, so the handler
		/// must not be registered twice.
		/// </summary>
		private void MitavikViewBase_Loaded_1(object sender, RoutedEventArgs e)
		{
			// The DataContext is assumed to be a UVLampViewModelBase; any other non-null type
			// makes the cast yield null and the next line throw.
			if (DataContext != null)
			{
				// first remove the handler to unsubscribe in case MitavikViewBase_Loaded_1 is called once more, then add it again to avoid multiple registrations.
				(DataContext as UVLampViewModelBase).Controller.HistoryPath.CollectionChanged -= HistoryPath_CollectionChanged;
				(DataContext as UVLampViewModelBase).Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
			}
			// Moves keyboard focus into the view so the first focusable control can be operated
			// without a mouse click.
			Ralsatra.ApplicationFramework.Presentation.Utility.FocusUtilities.FindFocusableChild(this).Focus();
		}

		private void HistoryPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// scroll to bottom when new entry was added to history or if it has been cleared (so that it remains at bottom).
			itemsScrollViewer.ScrollToBottom();
		}
		#endregion
	}
	#endregion
}

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Xceed.Wpf.DataGrid;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
	/// <summary>
	/// Interaction logic for OpenFileDialogView.xaml
	/// </summary>
	public partial class OpenFileDialogView : QiaViewBase, IOpenFileDialogView
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OpenFileDialogView"/> class.
		/// </summary>
		public OpenFileDialogView()
		{
			InitializeComponent();

			this.Loaded += OpenFileDialogView_Loaded;
		}

		#endregion

		#region Overrides

		protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
		{
			base.OnAddAllViewModelHandlers(newViewModel);

			// The cast assumes this view is only ever given a FileDialogViewModel; any other model
			// throws here.
			FileDialogViewModel viewModel = (FileDialogViewModel)newViewModel;
			viewModel.ItemList.CollectionChanged += this.ItemList_CollectionChanged;
			viewModel.PropertyChanged += ViewModel_PropertyChanged;

			// Double-click is attached per view model and removed in the release override, so each
			// model swap leaves exactly one handler.
			DataGridDataRowDoubleClickEventManager.AddDoubleClickHandler(this.dagFileEntry, this.DagFileEntry_MouseDoubleClick);
		}

		protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
		{
			base.OnReleaseAllViewModelHandlers(oldViewModel);

			FileDialogViewModel viewModel = (FileDialogViewModel)oldViewModel;
			// Must mirror the add override exactly, or the old model keeps this view alive through
			// its event lists.
			viewModel.ItemList.CollectionChanged -= this.ItemList_CollectionChanged;
			viewModel.PropertyChanged -= ViewModel_PropertyChanged;

			DataGridDataRowDoubleClickEventManager.RemoveDoubleClickHandler(this.dagFileEntry, this.DagFileEntry_MouseDoubleClick);
		}

		#endregion

		private void OpenFileDialogView_Loaded(object sender, RoutedEventArgs e)
		{
			// Selecting the only combo entry shows the folder tree as the combo's content from the
			// start.
			this.cmbLookIn.SelectedIndex = 0;
			this.dagFileEntry.Focus();
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPath")
			{
				FileDialogViewModel viewModel = (FileDialogViewModel)ViewModel;
				// Deferred to ContextIdle so the grid has rebuilt its rows for the new path before
				// the first item is made current.
				this.dagFileEntry.Dispatcher.BeginInvoke(
					(Action)(()=>
					{
						this.dagFileEntry.CurrentItem = viewModel.ItemList.FirstOrDefault();
						// Keeps the first row current for keyboard moves but leaves nothing
						// selected, so a new folder opens with no selection.
						this.dagFileEntry.SelectedIndex = -1;
					}), 
					DispatcherPriority.ContextIdle);
			}
		}

		private void ItemList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Any list change scrolls back to the top; if the grid has no scroll viewer yet,
			// nothing happens.
			ScrollViewer scrollViewer = this.dagFileEntry.GetDescendantByType(typeof(ScrollViewer)) as ScrollViewer;
			if (scrollViewer != null)
			{
				scrollViewer.ScrollToTop();
			}

		}

		private void DagFileEntry_GotFocus(object sender, RoutedEventArgs e)
		{
			FileDialogViewModel viewModel = this.ViewModel as FileDialogViewModel;
			if (viewModel != null)
			{
				// Tells the model whether Open should use the grid selection or the typed path.
				viewModel.SelectedEntryHasFocus = true;
			}
		}

		private void TxtEnteredPath_GotFocus(object sender, RoutedEventArgs e)
		{
			FileDialogViewModel viewModel = this.ViewModel as FileDialogViewModel;
			if (viewModel != null)
				viewModel.SelectedEntryHasFocus = false;
		}

		/// <summary>
		/// Handlers the mouse double click for the grid and execute submit command
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event args</param>
		private void DagFileEntry_MouseDoubleClick(DataGridControl sender, MouseButtonEventArgs e)
		{
			FileDialogViewModel viewModel = this.ViewModel as FileDialogViewModel;
			if (viewModel != null && viewModel.SubmitCommand.CanExecute(FileDialogUserInputType.Selection))
			{
				viewModel.SubmitCommand.Execute(FileDialogUserInputType.Selection);
				// Marked handled only when the submit ran, so a double-click that can't submit
				// keeps its normal behaviour.
				e.Handled = true;
			}
		}
	
		/// <summary>
		/// Enter key is enabled to enter/changedirectory 
		/// Implemented here, as don't want View specific logic in View Model
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event args</param>
		private void DagFileEntry_KeyDown(object sender, KeyEventArgs e)
		{
			FileDialogViewModel viewModel = this.ViewModel as FileDialogViewModel;
			if (viewModel != null)
			{
				if (e.Key == Key.Enter || e.Key == Key.Return)
				{
					if (viewModel.SubmitCommand.CanExecute(FileDialogUserInputType.Selection))
					{
						viewModel.SubmitCommand.Execute(FileDialogUserInputType.Selection);
					}
					// Enter is swallowed even when submit can't run, so the grid never moves to
					// the next row on Enter.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Previews the mouse down
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Mouse Event arguments</param>
		private void ColumnManagerCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			DataGridCollectionView cv = this.dagFileEntry.ItemsSource as DataGridCollectionView;
			ColumnManagerCell cmc = sender as ColumnManagerCell;
			var sortDirection = System.ComponentModel.ListSortDirection.Ascending;
			var previousSortDirection = System.ComponentModel.ListSortDirection.Descending;

			// Clicks on the type column are left to the grid's default handling; only name and
			// date headers re-sort.
			if (cmc.FieldName == "ItemType")
			{
				// Item Type cannot be sorted
				return;
			}

			for (var index = 0; index < cv.SortDescriptions.Count; index++)
			{
				var sd = cv.SortDescriptions[index];
				if (cmc.FieldName == sd.PropertyName)
				{
					// A second click on the sorted column flips its direction; a new column starts
					// ascending with type descending.
					if (sd.Direction == ListSortDirection.Ascending)
					{
						sortDirection = System.ComponentModel.ListSortDirection.Descending;
						previousSortDirection = System.ComponentModel.ListSortDirection.Ascending;
						break;
					}
					else if (sd.Direction == ListSortDirection.Descending)
					{
						sortDirection = System.ComponentModel.ListSortDirection.Ascending;
						previousSortDirection = System.ComponentModel.ListSortDirection.Descending;
						break;
					}
				}
			}

			// Type is always the first sort key and runs opposite to the clicked column, e.g. name
			// ascending gives type descending, keeping folders and files grouped.
			cv.SortDescriptions.Clear();

			// sort by item type first
			cv.SortDescriptions.Add(
				new SortDescription("ItemType", previousSortDirection));

			// sort by selected column
			cv.SortDescriptions.Add(
				new SortDescription(cmc.FieldName, sortDirection));

			// change the title template of the item type column
			this.dagFileEntry.Columns[0].TitleTemplate = (DataTemplate)this.dagFileEntry.FindResource("itemColumnGlyphTemplate");
			// Handled so the grid's own header sort doesn't replace the two sort keys just set.
			e.Handled = true;
		}

		/// <summary>
		/// Called when [loaded]
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Routed Event arguments</param>
		private void ColumnManagerCell_Loaded(object sender, RoutedEventArgs e)
		{
			// For type column, defining content template to display
			// the item type streams on sorting
			
			ColumnManagerCell cmc = sender as ColumnManagerCell;
			if (cmc != null && cmc.FieldName == "ItemType")
			{
				// Assumes the header template has a part named "sortGlyphPresenter"; if it is
				// missing, the next line throws.
				ContentPresenter contentPresenter = cmc.Template.FindName("sortGlyphPresenter", cmc) as ContentPresenter;
				contentPresenter.ContentTemplate = this.FindResource("columnManagerContentTemplate") as DataTemplate;
			}
		}




	}
}

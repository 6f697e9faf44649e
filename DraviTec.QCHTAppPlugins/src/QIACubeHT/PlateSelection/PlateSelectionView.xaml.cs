using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.PlateSelection
{
	/// <summary>
	/// User control of the main window.
	/// </summary>
	public partial class PlateSelectionView : IPlateSelectionView
	{
		public PlateSelectionView()
		{
			this.InitializeComponent();
		}

		//The combo for input is expanded with an extra option without labware id.
		//When it is selected, other labware is requested for the input.
		private void CboInputPlate_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
            ComboBox cbo = (ComboBox)sender;
            LabwareTO lastAdded = (LabwareTO)cbo.SelectedItem;
            // The other entry is the item with a null LabwareId. The null checks skip a cleared
            // selection and a view not yet bound to its ViewModel.
            if(ViewModel != null && lastAdded != null && lastAdded.LabwareId == null )
            {
                // The list is closed first so it is not left open while other labware is fetched.
                cboInputPlate.IsDropDownOpen = false;
                this.ViewModel.GetOtherLabwareForInput();
            }   
        }

		//The combo for output is expanded with an extra option without labware id.
		//When it is selected, other labware is requested for the output.
		private void CboOutputPlate_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
            ComboBox cbo = (ComboBox)sender;
            LabwareTO lastAdded = (LabwareTO)cbo.SelectedItem;
            // Same rule as the input combo: a null LabwareId marks the other entry.
            if(ViewModel != null && lastAdded != null && lastAdded.LabwareId == null )
            {
                cboOutputPlate.IsDropDownOpen = false;
                this.ViewModel.GetOtherLabwareForOutput();
            }
		}

		/// <summary>
		/// PlateSelectionView is loaded.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Additional event data.</param>
		private void QiaViewBase_Loaded( object sender, RoutedEventArgs e )
		{
			var focusable = FocusUtilities.FindFocusableChild( this );
			focusable.Focus();
		}

		#region private properties

		private PlateSelectionViewModel ViewModel
		{
			get
			{
				// A ViewModel of another type makes this cast throw, while null passes through and
				// the handlers check for it.
				return (PlateSelectionViewModel)base.ViewModel;
			}
		}

		#endregion
	}
}

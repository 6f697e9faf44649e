/*
 * Code-behind for the plate barcode dialog; its one handler moves keyboard focus to the barcode
 * text box.
 */
using System.Windows;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
	public partial class PlateBarcodeDialogView : IPlateBarcodeDialogView
	{
		public PlateBarcodeDialogView()
		{
			this.InitializeComponent();
		}

		private void FocusTextBox( object sender, RoutedEventArgs e )
		{
			this.txtPlateBarcode.Focus();
		}
	}
}

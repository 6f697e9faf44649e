using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs
{
	/// <summary>
	/// Interaction logic for AcknowledgeServiceTaskView.xaml
	/// </summary>
	public partial class AcknowledgeServiceTaskView : QiaViewBase, IAcknowledgeServiceTaskView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AcknowledgeServiceTaskView" /> class.
		/// </summary>
		public AcknowledgeServiceTaskView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Handles the Loaded event of the view.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
		{
			// Moves keyboard focus into the dialog as soon as it appears, so the OK and Cancel
			// buttons work from the keyboard without a click first.
			FocusUtilities.FindFocusableChild(this).Focus();
		}
	}
}

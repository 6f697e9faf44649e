/*
 * View model for a modal dialog that asks for a plate barcode, shows a caption and allows OK only
 * once the barcode is not blank. ShowDialog stores the caption, clears FileName, calls Validate
 * and shows the dialog modally. Each FileName change runs CheckTextBoxValidation, which sets or
 * clears a validation error on FileName, updates isOkEnabled and asks OkCommand to re-query
 * whether it can run. OK and Cancel both close the dialog through the base CloseCommand, and
 * activation, deactivation and button clicks are logged at debug level.
 */
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
	/// <summary>
	/// <see cref="IPlateBarcodeDialogView"/>'s ViewModel, <see cref="IPlateBarcodeDialogViewModel"/>
	/// </summary>
	[HasSelfValidation]
	public class PlateBarcodeDialogViewModel : ModalDialogViewModelBase, IPlateBarcodeDialogViewModel
	{
		/// <summary>
		/// Set only by ShowDialog; CaptionText exposes it read-only and raises no change
		/// notification.
		/// </summary>
		private string captionTextProperty;
		private string fileNameProperty;
		/// <summary>
		/// Backs OkCommand's CanExecute and is written only by CheckTextBoxValidation, so it is
		/// false until that method first runs.
		/// </summary>
		private bool isOkEnabled;

		public PlateBarcodeDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
			: base(container, dispatcher, componentDispatcher)
		{
			this.CreateLocalCommands();
			DisplayName = Labels.DisplayName_PlateBarcodeSelection;
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			RalsatraMessage activateViewMessage = new RalsatraMessage( LogMessages.MessageKeys.ActivatedView_log, DisplayName );
			GetLogger().Log( RalsatraLogLevel.Debug, RalsatraLogCategory.WPF, activateViewMessage );
		}

		protected override void OnDeactivate()
		{
			base.OnDeactivate();

			RalsatraMessage deactivateViewMessage = new RalsatraMessage( LogMessages.MessageKeys.DeactivatedView_log, DisplayName );
			GetLogger().Log( RalsatraLogLevel.Debug, RalsatraLogCategory.WPF, deactivateViewMessage );
		}

		protected override void OnCloseCommandExecute( MessageBoxResult result )
		{
			RalsatraMessage message = new RalsatraMessage( LogMessages.MessageKeys.ButtonClicked_log, Labels.Cancel_btn );
			GetLogger().Log( RalsatraLogLevel.Debug, RalsatraLogCategory.WPF, message );

			this.Close();
		}

		protected override bool OnCloseCommandCanExecute( MessageBoxResult result )
		{
			// Closing is allowed at any time, even while the barcode is blank.
			return true;
		}

		/// <summary>
		/// Plate barcode entered in the dialog.
		/// </summary>
		public string FileName
		{
			get
			{
				return fileNameProperty;
			}
			set
			{
				// Assigning the same text raises no notification and skips revalidation; for
				// example, setting an empty string when the value is already empty does nothing.
				if ( fileNameProperty != value )
				{
					fileNameProperty = value;
					this.OnPropertyChanged( "FileName" );
					CheckTextBoxValidation();
				}
			}
		}

		#region Commands
		public RalsatraParameterCommand<MessageBoxResult> OkCommand
        {
			get;
			private set;
		}
		#endregion Commands

		public MessageBoxResult ShowDialog( string caption )
		{
			captionTextProperty = caption;
			// Clears any barcode left from an earlier showing; if it was already empty the setter
			// does nothing, so this line alone does not revalidate.
			FileName = string.Empty;
			this.Validate();
			return this.ShowModal();
		}

		private void CreateLocalCommands()
		{
			// OkCommand's enabled state is refreshed only when ReevaluateCommandsCanExecute raises
			// CanExecuteChanged on it.
			this.OkCommand = new RalsatraParameterCommand<MessageBoxResult>( this, this.OnOkCommandExecute, this.OnOkCommandCanExecute );
		}

		private void OnOkCommandExecute( MessageBoxResult parameter )
		{
			RalsatraMessage message = new RalsatraMessage( LogMessages.MessageKeys.ButtonClicked_log, Labels.Ok_btn );
			GetLogger().Log( RalsatraLogLevel.Debug, RalsatraLogCategory.WPF, message );

			// OK closes through the same base CloseCommand as Cancel, passing OK as the command
			// parameter.
			CloseCommand.Execute( MessageBoxResult.OK );
		}

		private bool OnOkCommandCanExecute( MessageBoxResult result )
		{
			return isOkEnabled;
		}

		protected override void ReevaluateCommandsCanExecute()
		{
			base.ReevaluateCommandsCanExecute();
			// Without this, a bound OK button could keep its old enabled state after the barcode
			// changes.
			this.OkCommand.RaiseCanExecuteChanged();
		}

		#region IEditableObject Members

		protected override bool IsValidationActive()
		{
			return true;
		}

		#endregion

		/// <summary>
		/// This method is called by the validation infrastructure to check our Filename textbox and set its needed properties
		/// </summary>
		[SelfValidation]
		public void CheckTextBoxValidation()
		{
			ValidationResults validationresults = new ValidationResults();

			// Whitespace-only text counts as empty, so "   " disables OK, while " A1 " enables it
			// and keeps the spaces.
			if ( string.IsNullOrWhiteSpace( FileName ) )
			{
				//Barcode can't be empty
				ValidationResult result =
						new ValidationResult( new RalsatraMessage( ErrorMessages.MessageKeys.PlateSelection_ScanPlateBarcode_IsInvalid ), this, "FileName", "", null );
				validationresults.AddResult( result );
				// Attaches the error to this object so the FileName binding can show it.
				this.SetExternalValidationResult( this, validationresults );
				isOkEnabled = false;
			}
			else
			{
				// Null clears the error set by an earlier blank value.
				this.SetExternalValidationResult( this, null );
				isOkEnabled = true;
			}
			// Runs after isOkEnabled is updated, so OkCommand's re-query sees the new value.
			this.ReevaluateCommandsCanExecute();
		}
		#region private properties

		/// <summary>
		/// Caption text property for the dialog.
		/// </summary>
		public string CaptionText
		{
			get
			{
				return captionTextProperty;
			}
		}

		#endregion
	}
}

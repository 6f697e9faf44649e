using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using System;
using System.Globalization;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
	/// <summary>
	/// Provides a value object that represents the user input for the Folder name 
	/// </summary>
	[Serializable]
	[HasSelfValidation]
	public class FolderNameContext : ObjectModelBase
	{
		#region Member Variables

		/// <summary>
		/// This is a folder name
		/// </summary>
		private string folderName;

		/// <summary>
		/// Max length the folder name can have
		/// </summary>
		private readonly int maxlength;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FolderNameContext"/> class.
		/// </summary>
		public FolderNameContext(int maxFolderNameLength)
		{
			// Starts empty rather than null so the validation's Length checks can run on a fresh
			// instance.
			this.FolderName = string.Empty;
			this.maxlength = maxFolderNameLength;
		}

		#endregion

		#region Properties

		/// <summary>
		/// property to handle folder name
		/// </summary>
		public string FolderName
		{
			get
			{
				return folderName;
			}
			set
			{
				if (this.folderName != value)
				{
					this.folderName = value;
					OnPropertyChanged("FolderName");
				}
			}
		}
		#endregion

		/// <summary>
		/// Validation rules the apply for the folder name
		/// The Method must exactly follow the rules defined below
		/// </summary>
		///
		/// <param name="results">The Results.</param>
		/// 
		[SelfValidation]
		public void ValidateName(ValidationResults results)
		{
			string errorMessage = string.Empty;

			// Checked first and returns at once, so a null-free empty name gets only the "enter a
			// name" message and never reaches the regex or length checks.
			if (this.FolderName.Length == 0)
			{
				errorMessage = Messages.NewFolderDialog_EnterFolderName_msg;
				AddValidationError(results, errorMessage);
				return;
			}
			// The device-name and character checks run on the trimmed name, so surrounding spaces
			// don't hide a reserved name; each failure returns, so at most one error is ever
			// reported.
			if (FileHandlingRegex.InvalidFolderNamesRegex.IsMatch(FolderName.Trim()))
			{
				errorMessage = Messages.NewFolderDialog_ReservedDeviceName_msg;
				AddValidationError(results, errorMessage);
				return;
			}

			if (FileHandlingRegex.InvalidFolderNameCharactersRegex.IsMatch(FolderName.Trim()))
			{
				errorMessage = Messages.NewFolderDialog_SpecialChar_msg;
				AddValidationError(results, errorMessage);
				return;
			}

			// The length check uses the untrimmed name, so trailing spaces count toward the limit;
			// with a limit of 10, "abcdefghij " (11 characters) fails.
			if (this.folderName.Length > this.maxlength)
			{
				// The limit is formatted into the message with invariant culture, so the number
				// reads the same in every UI language.
				errorMessage = StringFormatter.Format(CultureInfo.InvariantCulture, Messages.NewFolderDialog_FoldernameTooLong_msg, this.maxlength);
				AddValidationError(results, errorMessage);
			}
		}

		/// <summary>
		/// Add validation error to the result list to be returned for validation methods
		/// </summary>
		/// <param name="results"></param>
		/// <param name="message"></param>
		private void AddValidationError(ValidationResults results, string message)
		{
			// Every error is tied to the "FolderName" key so the dialog shows it against that
			// field.
			ValidationResult vr = new ValidationResult(message, this, "FolderName", string.Empty, null);
			results.AddResult(vr);
		}
    
		/// <summary>
		/// Creates a clone of this object and all children
		/// </summary>
		/// <returns>The cloned object</returns>
		public new FolderNameContext DeepClone()
		{
			// Hides the base clone only to return the concrete type; the copy itself comes from
			// the base Clone.
			return (FolderNameContext)base.Clone();
		}
	}

}

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.Collections.Generic;

    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// AuditTrailTabViewModel: its view reports the validation state of its date and time fields, which
    /// are kept as view validation errors of this view model.
    /// </summary>
    public class AuditTrailTabViewModel : ViewModelBase, IAuditTrailTabViewModel
    {
        private readonly Dictionary<string, ViewValidationError> fieldErrors = new Dictionary<string, ViewValidationError>();

        public AuditTrailTabViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddError.
        /// </summary>
        public void AddError(bool add)
        {
            this.SetFieldError("AddError", add);
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddErrorToDate.
        /// </summary>
        public void AddErrorToDate(bool add)
        {
            this.SetFieldError("AddErrorToDate", add);
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddErrorTimeFrom.
        /// </summary>
        public void AddErrorTimeFrom(bool add)
        {
            this.SetFieldError("AddErrorTimeFrom", add);
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddErrorTimeTo.
        /// </summary>
        public void AddErrorTimeTo(bool add)
        {
            this.SetFieldError("AddErrorTimeTo", add);
        }
        private void SetFieldError(string field, bool add)
        {
            ViewValidationError error;
            if (add)
            {
                if (!this.fieldErrors.ContainsKey(field))
                {
                    error = new ViewValidationError(field, field);
                    this.fieldErrors.Add(field, error);
                    this.AddViewValidationError(error);
                }
            }
            else if (this.fieldErrors.TryGetValue(field, out error))
            {
                this.fieldErrors.Remove(field);
                this.RemoveViewValidationError(error);
            }
        }
    }
}

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.Collections.Generic;

    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// SupportPackageTabViewModel: its view reports the validation state of its date and time fields, which
    /// are kept as view validation errors of this view model.
    /// </summary>
    public class SupportPackageTabViewModel : ViewModelBase, ISupportPackageTabViewModel
    {
        private readonly Dictionary<string, ViewValidationError> fieldErrors = new Dictionary<string, ViewValidationError>();

        public SupportPackageTabViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddErrorStartDate.
        /// </summary>
        public void AddErrorStartDate(bool add)
        {
            this.SetFieldError("AddErrorStartDate", add);
        }

        /// <summary>
        /// Adds or removes the validation error of the field checked by AddErrorEndDate.
        /// </summary>
        public void AddErrorEndDate(bool add)
        {
            this.SetFieldError("AddErrorEndDate", add);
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

/*
 * Watches the validation-error state of the audit trail tab's from-date and to-date pickers and
 * its from-time and to-time boxes, and reports each change to the view model. The handlers are
 * attached through DependencyPropertyDescriptor value-changed callbacks when the view loads and
 * removed when it unloads. The four descriptor fields also record whether each subscription is in
 * place. Each callback reads HasValidationError from the control that raised it and passes the
 * result as a true/false flag to the matching method on the view model; nothing is passed while no
 * view model is set.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.ComponentModel;
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using Xceed.Wpf.Controls;

    /// <summary>
    /// Logic for AuditTrailView.xaml
    /// </summary>
    public partial class AuditTrailTabView : QiaViewBase, IAuditTrailTabView
    {
        /// <summary>
        /// Non-null exactly while ValidationChanged is attached to the from-date picker; the other
        /// three descriptor fields follow the same rule for their own controls.
        /// </summary>
        private DependencyPropertyDescriptor dpd;

        private DependencyPropertyDescriptor dpdForToDate;

        private DependencyPropertyDescriptor dpdTextForToTime;

        private DependencyPropertyDescriptor dpdTextForFromTime;

        /// <summary>
        /// Of type AuditTrailTabViewModel.
        /// </summary>
        /// <returns></returns>
        private AuditTrailTabViewModel AuditTrailViewModel()
        {
                // This is a direct cast: a null ViewModel yields null, which every callback checks
                // for, while a view model of any other type throws InvalidCastException.
                return (AuditTrailTabViewModel)this.ViewModel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditTrailTabView"/> class.
        /// </summary>
        public AuditTrailTabView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// On Loaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Each null check keeps a repeated Loaded event from attaching the same handler a
            // second time.
            if (this.dpd == null)
            {
                this.dpd = DependencyPropertyDescriptor.FromProperty(DatePicker.HasValidationErrorProperty, typeof(DatePicker));
                this.dpd.AddValueChanged(this.dtp_DateFrom, this.ValidationChanged);
            }

            if (this.dpdForToDate == null)
            {
                this.dpdForToDate = DependencyPropertyDescriptor.FromProperty(DatePicker.HasValidationErrorProperty, typeof(DatePicker));
                this.dpdForToDate.AddValueChanged(this.dtp_DateTo, this.ValidationChangedForToDate);
            }

            if (this.dpdTextForToTime == null)
            {
                // The descriptor is taken from ValueRangeTextBox's HasValidationError property and
                // looked up for the DateTimeTextBox type, so both time boxes report through that
                // property.
                this.dpdTextForToTime = DependencyPropertyDescriptor.FromProperty(ValueRangeTextBox.HasValidationErrorProperty, typeof(DateTimeTextBox));
                this.dpdTextForToTime.AddValueChanged(this.txtTimeTo, this.ValidationChangedForToTime);
            }

            if (this.dpdTextForFromTime == null)
            {
                this.dpdTextForFromTime = DependencyPropertyDescriptor.FromProperty(ValueRangeTextBox.HasValidationErrorProperty, typeof(DateTimeTextBox));
                this.dpdTextForFromTime.AddValueChanged(this.txtTimeFrom, this.ValidationChangedForFromTime);
            }
        }

        /// <summary>
        /// On Unloaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void QiaViewBase_Unloaded(object sender, RoutedEventArgs e)
        {
            // Each handler is removed with the same control and delegate that were used on load.
            // Clearing the field lets the next Loaded event attach it again, since the view can be
            // loaded and unloaded more than once.
            if (this.dpd != null)
            {
                this.dpd.RemoveValueChanged(this.dtp_DateFrom, this.ValidationChanged);
                this.dpd = null;
            }

            if (this.dpdForToDate != null)
            {
                this.dpdForToDate.RemoveValueChanged(this.dtp_DateTo, this.ValidationChangedForToDate);
                this.dpdForToDate = null;
            }

            if (this.dpdTextForToTime != null)
            {
                this.dpdTextForToTime.RemoveValueChanged(this.txtTimeTo, this.ValidationChangedForToTime);
                this.dpdTextForToTime = null;
            }

            if (this.dpdTextForFromTime != null)
            {
                this.dpdTextForFromTime.RemoveValueChanged(this.txtTimeFrom, this.ValidationChangedForFromTime);
                this.dpdTextForFromTime = null;
            }
        }

        /// <summary>
        /// Validation For From Time
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ValidationChangedForFromTime(object sender, System.EventArgs e)
        {
            // The cast expects the sender to be the time box that was registered on load. The
            // value passed on is the box's current error state, so correcting an entry sends
            // false.
            var textboxtForFromTime = (DateTimeTextBox)sender;
            if (textboxtForFromTime.HasValidationError)
            {
                if (this.AuditTrailViewModel() != null)
                {
                    this.AuditTrailViewModel().AddErrorTimeFrom(true);
                }
            }
            else if (this.AuditTrailViewModel() != null)
            {
                this.AuditTrailViewModel().AddErrorTimeFrom(false);
            }
        }

        /// <summary>
        /// Validation For ToTime
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ValidationChangedForToTime(object sender, System.EventArgs e)
        {
            // Mirrors the from-time callback, but reports to AddErrorTimeTo.
            var textboxtForToTime = (DateTimeTextBox)sender;
            if (textboxtForToTime.HasValidationError)
            {
                if (this.AuditTrailViewModel() != null)
                {
                    this.AuditTrailViewModel().AddErrorTimeTo(true);
                }
            }
            else if (this.AuditTrailViewModel() != null)
            {
                this.AuditTrailViewModel().AddErrorTimeTo(false);
            }
        }

        /// <summary>
        /// Validation For ToDate
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ValidationChangedForToDate(object sender, System.EventArgs e)
        {
            // To-date errors go to AddErrorToDate, whereas from-date errors go to AddError.
            var datePickerToDate = (DatePicker)sender;
            if (datePickerToDate.HasValidationError)
            {
                if (this.AuditTrailViewModel() != null)
                {
                    this.AuditTrailViewModel().AddErrorToDate(true);
                }
            }
            else if (this.AuditTrailViewModel() != null)
            {
                this.AuditTrailViewModel().AddErrorToDate(false);
            }
        }

        /// <summary>
        /// Validtion for FromDate
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ValidationChanged(object sender, System.EventArgs e)
        {
            // From-date picker changes arrive here, and their state is reported through the plain
            // AddError method.
            var datePicker = (DatePicker)sender;
            if (datePicker.HasValidationError)
            {
                if (this.AuditTrailViewModel() != null)
                {
                    this.AuditTrailViewModel().AddError(true);
                }
            }
            else if (this.AuditTrailViewModel() != null)
            {
                this.AuditTrailViewModel().AddError(false);
            }
        }
    }
}

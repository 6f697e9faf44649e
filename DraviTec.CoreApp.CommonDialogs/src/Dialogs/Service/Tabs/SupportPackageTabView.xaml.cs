/*
 * Forwards the validation-error state of the start and end date pickers to the view model. On load
 * it subscribes to changes of each picker's HasValidationError property through a
 * DependencyPropertyDescriptor. On unload it removes both subscriptions and clears the
 * descriptors, so a later load subscribes again. Each handler reports true or false to the
 * matching view model method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// View for SupportPackageTabViewModel.
    /// </summary>
    public partial class SupportPackageTabView : QiaViewBase, ISupportPackageTabView
    {
        /// <summary>
        /// Non-null only while subscribed; null tells Loaded to subscribe again.
        /// </summary>
        private DependencyPropertyDescriptor _datePickerValidationDescriptor;
        private DependencyPropertyDescriptor _datePickerValidationDescriptorEndDate;

        private SupportPackageTabViewModel ViewModel
        {
            // A null base view model casts to null, which the handlers' ?. calls allow for.
            get { return (SupportPackageTabViewModel)base.ViewModel; }
        }

        /// <summary>
        /// View's constructor.
        /// </summary>
        public SupportPackageTabView()
        {

            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The null check keeps a repeated Loaded without Unloaded from adding a second
            // handler.
            if (_datePickerValidationDescriptor == null)
            {
                _datePickerValidationDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Xceed.Wpf.Controls.DatePicker.HasValidationErrorProperty, typeof(Xceed.Wpf.Controls.DatePicker));
                _datePickerValidationDescriptor.AddValueChanged(dpStartDate, ValidationChanged);
            }
            if (_datePickerValidationDescriptorEndDate == null)
            {
                _datePickerValidationDescriptorEndDate = DependencyPropertyDescriptor.FromProperty(Xceed.Wpf.Controls.DatePicker.HasValidationErrorProperty, typeof(Xceed.Wpf.Controls.DatePicker));
                _datePickerValidationDescriptorEndDate.AddValueChanged(dpEndDate, ValidationChangedForEndDate);
            }
        }

        private void QiaViewBase_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_datePickerValidationDescriptor != null)
            {
                // AddValueChanged holds a strong reference to the picker and handler, so removing
                // it on unload lets the view be released.
                _datePickerValidationDescriptor.RemoveValueChanged(dpStartDate, ValidationChanged);
                _datePickerValidationDescriptor = null;
            }
            if (_datePickerValidationDescriptorEndDate != null)
            {
                _datePickerValidationDescriptorEndDate.RemoveValueChanged(dpEndDate, ValidationChangedForEndDate);
                _datePickerValidationDescriptorEndDate = null;
            }
        }

        private void ValidationChanged(object sender, EventArgs e)
        {
            var picker = (Xceed.Wpf.Controls.DatePicker)sender;
            // Both outcomes are reported, so the view model learns when an earlier start-date
            // error has cleared.
            if (picker.HasValidationError)
            {
                ViewModel?.AddErrorStartDate(true);
            }
            else
            {
                ViewModel?.AddErrorStartDate(false);
            }
        }

        private void ValidationChangedForEndDate(object sender, EventArgs e)
        {
            var picker = (Xceed.Wpf.Controls.DatePicker)sender;
            // Same as the start-date handler, but it reports through AddErrorEndDate.
            if (picker.HasValidationError)
            {
                ViewModel?.AddErrorEndDate(true);
            }
            else
            {
                ViewModel?.AddErrorEndDate(false);
            }
        }
    }
}

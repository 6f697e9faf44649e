namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;

    /// <summary>
    /// For Calibration Plate Control.
    /// </summary>
    public class PlateControlCalibration : RectanglePlateControl
    {
        /// <summary>Registered property for this plate calibration well assignments.</summary>
        public static readonly DependencyProperty WellCalibrationAssignmentProperty = DependencyProperty.Register("WellCalibrationAssignmentTO", typeof(WellControlSummaryTO), typeof(PlateControlCalibration), new FrameworkPropertyMetadata(CallbackCalibrationAssignment));

        /// <summary>
        /// Initializes static members of the <see cref="PlateControlCalibration"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "XY: This has to be done in constructor.")]
        static PlateControlCalibration()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlateControlCalibration), new FrameworkPropertyMetadata(typeof(PlateControlCalibration)));
        }

        /// <summary>When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks. (Inherited from Control)</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The grid is rebuilt first, so calibration marks are applied to the freshly created
            // well controls.
            this.ApplyCalibrationItemsOnGrid();
        }

        /// <summary>
        /// Gets or sets this plate rectangle calibration well assignments.
        /// </summary>
        /// <value>
        /// The calibration well assignments.
        /// </value>
        public WellControlSummaryTO WellCalibrationAssignment
        {
            get
            {
                return (WellControlSummaryTO)this.GetValue(WellCalibrationAssignmentProperty);
            }

            set
            {
                this.SetValue(WellCalibrationAssignmentProperty, value);
                // Before the template has built the grid there is nothing to mark; OnApplyTemplate
                // applies the assignment later.
                if (this.Children != null)
                {
                    this.ApplyCalibrationItemsOnGrid();
                }
            }
        }

        /// <summary>
        /// Applies the calibration items on grid.
        /// </summary>
        public void ApplyCalibrationItemsOnGrid()
        {
            base.OnApplyTemplate();
            // Every well label is shown on calibration plates, whether or not an assignment is
            // set.
            this.IsDisplayAllLabels = true;
            if (this.WellCalibrationAssignment != null)
            {
                for (var well = 0; well < this.WellCalibrationAssignment.WellControlSummary.Count; well++)
                {
                    var wellPlate = this.WellCalibrationAssignment.WellControlSummary[well];
                    // Summary labels carry a prefix that the grid's well names lack, so it is
                    // stripped before matching.
                    var wellName = wellPlate.WellPosition.Label.Replace(ApplicationConstants.WellPositionPrefix, string.Empty);
                    var wellPositionControl = this.GetWellPositionControl(wellName);
                    if (wellPositionControl != null)
                    {
                        wellPositionControl.IsInputPlate = true;
                        wellPositionControl.Legend = wellPlate.Legend;
                        wellPositionControl.IsAutoCalibrated = wellPlate.IsAutoCalibrated;
                        // The crosshair size follows the plate's selection size, so the
                        // auto-calibration marker lines up with the selection outline.
                        wellPositionControl.DiameterCrosshair = this.RectWellSelectionSize;
                    }
                }
            }
        }

        private WellPositionControl GetWellPositionControl(string wellName)
        {
            var row = 0;
            var col = 0;
            var maximumRowLimit = this.RowShapes;
            var maximumColLimit = this.ColShapes;
            WellPositionControl wpc = new WellPositionControl();
            for (row = 0; row < maximumRowLimit; row++)
            {
                for (col = 0; col < maximumColLimit; col++)
                {
                    // Children is indexed row first, then column, within RowShapes by ColShapes.
                    wpc = this.Children[row][col];
                    if (wpc.WellName == wellName)
                    {
                        return wpc;
                    }
                }
            }

            // Returns null when no well in the grid carries this name.
            return null;
        }

        /// <summary>
        /// Callbacks the calibration assignment.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void CallbackCalibrationAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            var calibrationPlateControl = (PlateControlCalibration)property;
            // Rerouting through the setter makes bound and direct assignments redraw the plate
            // alike.
            calibrationPlateControl.WellCalibrationAssignment = (WellControlSummaryTO)args.NewValue;
        }
    }
}

namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using Ralsatra.ApplicationFramework.Foundation.Utility;

    /// <summary>
    /// PlateControlForReports Class
    /// </summary>
    public class PlateControlForReports : RectanglePlateControl
    {
        /// <summary>Registered property for this plate assignments.</summary>
        public static readonly DependencyProperty WellOutputAssignmentProperty = DependencyProperty.Register("WellOutputAssignmentTO", typeof(WellTargetSummaryTO), typeof(PlateControlForReports), new FrameworkPropertyMetadata(CallbackWellOutputAssignment));

        /// <summary>The white canvas provides the rectangle to contain drawing of the plate layout.</summary>
        private Canvas whiteCanvas;

        /// <summary>
        /// Initializes static members of the <see cref="PlateControlForReports"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "XY: This has to be done in constructor.")]
        static PlateControlForReports()
        {
            // Setting the default style key makes WPF look up this control's own theme style,
            // which supplies the template holding PART_WhiteCanvas.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlateControlForReports), new FrameworkPropertyMetadata(typeof(PlateControlForReports)));
        }

        /// <summary>When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks. (Inherited from Control)</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The grid is rebuilt by the base template pass first, so assignments are applied to
            // the freshly created well controls.
            this.ApplyOutputPlateItemsOnGrid();
        }

        /// <summary>
        /// Gets or sets this plate rectangle/square output well assignments.
        /// </summary>
        /// <value>
        /// The output well assignments.
        /// </value>
        public WellTargetSummaryTO WellOutputAssignment
        {
            get
            {
                return (WellTargetSummaryTO)this.GetValue(WellOutputAssignmentProperty);
            }

            set
            {
                this.SetValue(WellOutputAssignmentProperty, value);
                // Before the template has built the well grid there is nothing to mark;
                // OnApplyTemplate applies the assignment later.
                if (this.Children != null)
                {
                    this.ApplyOutputPlateItemsOnGrid();
                }
            }
        }

        /// <summary>
        /// Applies the out plate items on grid.
        /// </summary>
        public void ApplyOutputPlateItemsOnGrid()
        {
            // Rebuilds the base grid on every call, so each well starts from its default state
            // before this assignment is laid over it.
            base.OnApplyTemplate();
            this.whiteCanvas = (Canvas)this.GetTemplateChild("PART_WhiteCanvas");
            if (this.whiteCanvas != null)
            {
                this.whiteCanvas.Background = new SolidColorBrush(Colors.White);
            }

            // With no assignment the plate keeps its base drawing and its size is left unchanged.
            if (this.WellOutputAssignment != null)
            {
                if (this.IsScalingEnabled)
                {
                    // Scaling runs before the wells are marked, because ScaleCanvas rebuilds the
                    // base grid, which would reset those marks.
                    this.ScaleCanvas();
                }

                for (var well = 0; well < this.WellOutputAssignment.WellTargetSummary.Count; well++)
                {
                    // Summary labels carry a prefix that the grid's well names lack, so it is
                    // stripped before matching.
                    var wellName = this.WellOutputAssignment.WellTargetSummary[well].WellPosition.Label.Replace(ApplicationConstants.WellPositionPrefix, string.Empty);
                    var wellPositionControl = this.GetWellPositionControl(wellName);
                    // Summary entries whose name matches no well on this plate are skipped
                    // silently.
                    if (wellPositionControl != null)
                    {
                        wellPositionControl.Targets = this.WellOutputAssignment.WellTargetSummary[well];
                        wellPositionControl.IsInputPlate = false;
                        wellPositionControl.Legend = this.WellOutputAssignment.WellTargetSummary[well].Legend;
                        wellPositionControl.IsSelected = this.WellOutputAssignment.WellTargetSummary[well].IsSelected;
                        wellPositionControl.IsReadOnlyWell = this.WellOutputAssignment.WellTargetSummary[well].IsWellReadOnly;
                    }
                }

                // The control adopts the rectangle size computed by the base drawing, after any
                // scaling.
                this.Height = this.RectangleHeight;
                this.Width = this.RectangleWidth;
            }
        }

        private double CalculateScaleFactor()
        {
            double scaleFactor = 1;
            this.whiteCanvas = (Canvas)this.GetTemplateChild("PART_WhiteCanvas");

            // Division comes before the size check, so a zero rectangle size yields infinity or
            // NaN here; only the check below keeps it out of the result.
            var widthFactor = this.AvailableWidth / this.RectangleWidth;
            var heightFactor = this.AvailableHeight / this.RectangleHeight;

            if (this.RectangleWidth > 0 && this.RectangleHeight > 0)
            {
                // The smaller factor wins so the plate fits both ways: available 600x300 for a
                // 400x200 rectangle gives 1.5 and 1.5, so 1.5; for 400x100 it gives 1.5 and 3, so
                // 1.5.
                scaleFactor = widthFactor > heightFactor ? heightFactor : widthFactor;
            }

            return scaleFactor;
        }

        private void ScaleCanvas()
        {
            this.whiteCanvas = (Canvas)this.GetTemplateChild("PART_WhiteCanvas");
            var scaleFactor = this.CalculateScaleFactor();
            var eachDiameterDrawing = this.DiameterEachShape * scaleFactor;
            var rowSpace = this.RowSpacing * scaleFactor;
            var colSpace = this.ColSpacing * scaleFactor;
            var headerTopSpace = this.HeaderSpacingLeft * scaleFactor;
            var headerLeftSpace = this.HeaderSpacingTop * scaleFactor;

            // Values are rounded to whole pixels, and the scaled values are written back, so every
            // later call scales from the already scaled sizes again.
            this.HeaderSpacingLeft = (int)Math.Round(headerTopSpace);
            this.HeaderSpacingTop = (int)Math.Round(headerLeftSpace);
            this.DiameterEachShape = (int)Math.Round(eachDiameterDrawing);
            this.RowSpacing = (int)Math.Round(rowSpace);
            this.ColSpacing = (int)Math.Round(colSpace);

            // Redraws the base grid with the new sizes.
            base.OnApplyTemplate();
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
        /// Callbacks the output assignment.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void CallbackWellOutputAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            var plateControlForReports = (PlateControlForReports)property;
            // Rerouting through the setter makes bound and direct assignments redraw the plate
            // alike.
            plateControlForReports.WellOutputAssignment = (WellTargetSummaryTO)args.NewValue;
        }
    }
}

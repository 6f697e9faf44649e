namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;

    /// <summary>
    /// TipRackColumnControl Class
    /// </summary>
    public class TipRackColumnControl : RectangleColumnControl
    {
        /// <summary>Registered property for this plate assignments.</summary>
        public static readonly DependencyProperty WellTipsAssignmentProperty = DependencyProperty.Register("WellTipsAssignment", typeof(WellTipRackSummaryTO), typeof(TipRackColumnControl), new FrameworkPropertyMetadata(CallbackWellTipsAssignment));

        /// <summary>
        /// Initializes static members of the <see cref="TipRackColumnControl"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "XY: This has to be done in constructor.")]
        static TipRackColumnControl()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TipRackColumnControl), new FrameworkPropertyMetadata(typeof(TipRackColumnControl)));
        }

        /// <summary>When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks. (Inherited from Control)</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The grid is rebuilt first, so tip states are applied to the freshly created well
            // controls.
            this.ApplyTipRackItemsOnGrid();
        }

        /// <summary>
        /// Gets or sets this tip rack well assignments.
        /// </summary>
        /// <value>
        /// The tip rack well assignments.
        /// </value>
        public WellTipRackSummaryTO WellTipsAssignment
        {
            get
            {
                return (WellTipRackSummaryTO)this.GetValue(WellTipsAssignmentProperty);
            }

            set
            {
                this.SetValue(WellTipsAssignmentProperty, value);
                // Before the template has built the grid there is nothing to mark; OnApplyTemplate
                // applies the assignment later.
                if (this.Children != null)
                {
                    this.ApplyTipRackItemsOnGrid();
                }
            }
        }

        /// <summary>
        /// Applies the tip rack items on grid.
        /// </summary>
        public void ApplyTipRackItemsOnGrid()
        {
            // Rebuilds the base grid on every call, so wells listed in no summary keep their
            // default state.
            base.OnApplyTemplate();

            if (this.WellTipsAssignment != null)
            {
                for (var tipRack = 0; tipRack < this.WellTipsAssignment.WellTipRackSummary.Count; tipRack++)
                {
                    // One rack summary can cover several well positions, and all of them share
                    // that summary's availability and selection.
                    foreach (var wellPosition in this.WellTipsAssignment.WellTipRackSummary[tipRack].WellPosition)
                    {
                        // Summary labels carry a prefix that the grid's well names lack, so it is
                        // stripped before matching.
                        var wellName = wellPosition.Label.Replace(ApplicationConstants.WellPositionPrefix, string.Empty);
                        var wellPositionControl = this.GetWellPositionControl(wellName);
                        if (wellPositionControl != null)
                        {
                            wellPositionControl.IsInputPlate = true;
                            // Available tips get the AnyKind legend and may be selected;
                            // unavailable ones get the InputSample legend and their selection
                            // state is left untouched.
                            if (this.WellTipsAssignment.WellTipRackSummary[tipRack].IsAvailable)
                            {
                                wellPositionControl.Legend = OrderType.AnyKind;
                                wellPositionControl.IsSelected = false;
                                if (this.WellTipsAssignment.WellTipRackSummary[tipRack].IsSelected)
                                {
                                    wellPositionControl.IsSelected = true;
                                }
                            }
                            else
                            {
                                wellPositionControl.Legend = OrderType.InputSample;
                            }
                        }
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
        /// Callbacks the tips assignment.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void CallbackWellTipsAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            var tipRackColumnControl = (TipRackColumnControl)property;
            // Redrawing here makes bound and direct assignments redraw the rack
            // alike.
            if (tipRackColumnControl.Children != null)
            {
                tipRackColumnControl.ApplyTipRackItemsOnGrid();
            }
        }
    }
}

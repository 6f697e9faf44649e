/*
 * Marks the wells of a rectangular plate grid from a tip-rack summary held in a dependency
 * property. Marking runs when the template is applied, when the property changes through binding
 * or SetValue, and when the property setter is used. ApplyTipRackItemsOnGrid walks each summary
 * entry's positions and strips hyphens from each label. It then finds the well of that name in the
 * Children grid and sets its legend and selection. Marking is skipped while Children is null, and
 * the stored value is applied later by OnApplyTemplate.
 */
namespace DraviTec.CoreApp.Controls.PlateControls 
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Ralsatra.ApplicationFramework;
    using DraviTec.CoreApp.ObjectModel.Constants;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

    /// <summary>
    /// Tip rack control.
    /// </summary>
    public class TipRackControl :RectanglePlateControl
    {
        /// <summary>
        /// Tip rack dependency property.
        /// </summary>
        public static readonly DependencyProperty WellTipsAssignmentProperty = DependencyProperty.Register(Constants.WellPlateUtilisationProperty, typeof(WellTipRackSummaryTO), typeof(TipRackControl), new FrameworkPropertyMetadata(new System.Windows.PropertyChangedCallback(CallbackWellTipsAssignment)));

        /// <summary>
        /// Initializes the <see cref="TipRackControl" /> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "RV: This has to be done in constructor.")]
        static TipRackControl()
        {
            // override dependency property.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TipRackControl), new FrameworkPropertyMetadata(typeof(TipRackControl)));
        }

        /// <summary>
        /// Applies the template and the tip rack items.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call comes first, so the tip-rack marking is the last state written to the
            // wells.
            base.OnApplyTemplate();
            this.ApplyTipRackItemsOnGrid();
        }

        #region PlateDisplay Dependency Properties

        /// <summary>
        /// Gets or sets tip rack dependency property.
        /// </summary>
        public WellTipRackSummaryTO WellTipsAssignment
        {
            get
            {
                return (WellTipRackSummaryTO)this.GetValue(WellTipsAssignmentProperty);
            }

            set
            {
                this.SetValue(WellTipsAssignmentProperty, value);
                // Before the template is applied there is no grid to mark; the value stays stored
                // and OnApplyTemplate marks it later.
                if (this.Children != null)
                {
                    this.ApplyTipRackItemsOnGrid();
                }
            }
        }

        /// <summary>
        /// Applies tip rack items on grid.
        /// </summary>
        public void ApplyTipRackItemsOnGrid()
        {
            // The base template step is rerun before each marking pass, whichever path triggered
            // it.
            base.OnApplyTemplate();
            // With no summary, no wells are marked and the grid keeps its base state.
            if (this.WellTipsAssignment != null)
            {
                for (int i = 0; i < this.WellTipsAssignment.WellTipRackSummary.Count; i++)
                {
                    // If a position appears in several entries, the later entry's marking wins.
                    foreach (PositionTO positionTo in this.WellTipsAssignment.WellTipRackSummary[i].WellPosition)
                    {
                        // Labels are matched against WellName with hyphens removed, for example
                        // "A-1" becomes "A1".
                        string wellName = positionTo.Label.Replace("-", string.Empty);
                        WellPositionControl wellPosition = this.GetWellPositionControl(wellName);
                        // Positions with no matching well are skipped silently.
                        if (wellPosition != null)
                        {
                            // Every matched well is flagged as an input plate, whether or not its
                            // entry is available.
                            wellPosition.IsInputPlate = true;
                            if (this.WellTipsAssignment.WellTipRackSummary[i].IsAvailable)
                            {
                                wellPosition.Legend = OrderType.AnyKind;
                                // Selection is reset and then set only when the entry is selected,
                                // so the net result equals the entry's IsSelected.
                                wellPosition.IsSelected = false;
                                if (this.WellTipsAssignment.WellTipRackSummary[i].IsSelected)
                                {
                                    wellPosition.IsSelected = true;
                                }
                            }
                            else
                            {
                                // Unavailable entries change only the legend and leave the well's
                                // selection as it was.
                                wellPosition.Legend = OrderType.InputSample;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the grid row by row and returns the first well whose name matches. A 4×6 grid
        /// takes at most 24 comparisons. It returns null when nothing matches or either count is
        /// zero. Children must hold at least RowShapes rows of ColShapes cells.
        /// </summary>
        private WellPositionControl GetWellPositionControl(string wellName)
        {
            int row = 0;
            int col = 0;
            int rowCount = this.RowShapes;
            int colCount = this.ColShapes;

            WellPositionControl wellControl = new WellPositionControl();

            for (row = 0; row < rowCount; row++)
            {
                for (col = 0; col < colCount; col++)
                {
                    wellControl = this.Children[row][col];
                    if (wellControl.WellName == wellName)
                    {
                        return wellControl;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Callbacks well tips assignment.
        /// </summary>
        /// <param name="property">Tip rack property.</param>
        /// <param name="args">Tip rack argument.</param>
        private static void CallbackWellTipsAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered only on TipRackControl, so the cast matches the owner
            // type.
            TipRackControl twentyFour = (TipRackControl)property;
            // Redraws the grid when the value arrives by binding or SetValue. The value is
            // already stored, so only the wells are marked here.
            if (twentyFour.Children != null)
            {
                twentyFour.ApplyTipRackItemsOnGrid();
            }
        }

        #endregion
    }
}

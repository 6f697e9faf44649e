/*
 * Marks the wells of a column plate as sample input wells from a WellControlSummaryTO. A change
 * callback routes each new value through the CLR setter, which, like OnApplyTemplate, reruns
 * ApplyInputPlateItemsOnGrid. That method finds each entry's well by name in Children and sets its
 * tooltip, legend and flags.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;

namespace DraviTec.CoreApp.Controls.PlateControls
{
    public class ColumnControlWithSamples : RectangleColumnControl
    {
        #region Dependency Property

        public static readonly DependencyProperty WellInputAssignmentProperty;

        #region Constructors

        /// <summary>
        /// The callback lets values set by bindings or styles, which skip the CLR setter, still
        /// reach the grid. The style key override picks the default style keyed to this type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AB: This has to be done in constructor.")]
        static ColumnControlWithSamples()
        {
            WellInputAssignmentProperty = DependencyProperty.Register(
                "WellInputAssignment",
                typeof(WellControlSummaryTO),
                typeof(ColumnControlWithSamples),
                new FrameworkPropertyMetadata(CallbackWellInputAssignment));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnControlWithSamples), new FrameworkPropertyMetadata(typeof(ColumnControlWithSamples)));
        }
        #endregion Constructors

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyInputPlateItemsOnGrid();
        }

        public WellControlSummaryTO WellInputAssignment
        {
            get
            {
                return (WellControlSummaryTO)GetValue(WellInputAssignmentProperty);
            }

            set
            {
                // SetValue fires the callback, which calls this setter again with the same value.
                // WPF raises no callback for an unchanged value, so the nesting stops there.
                SetValue(WellInputAssignmentProperty, value);
                // The lookup indexes Children, so nothing is applied while it is null.
                if (Children != null)
                {
                    ApplyInputPlateItemsOnGrid();
                }
            }
        }

        #endregion Dependency Property
        #region Methods
        public void ApplyInputPlateItemsOnGrid()
        {
            base.OnApplyTemplate();

            if (WellInputAssignment != null)
            {
                for (int iCount = 0; iCount < WellInputAssignment.WellControlSummary.Count; ++iCount)
                {
                    WellControlTO wellSettingsTO = (WellControlTO)WellInputAssignment.WellControlSummary[iCount];
                    // A label such as "rowB3" looks for the well named "B3". Entries with no
                    // matching well are skipped.
                    string wellName = wellSettingsTO.WellPosition.Label.Replace("row", String.Empty);

                    WellPositionControl position = GetWellPositionControl(wellName);

                    if (position != null)
                    {
                        // A null tooltip keeps the well's earlier one.
                        if (wellSettingsTO.WellToolTip != null)
                        {
                            position.WellToolTip = wellSettingsTO.WellToolTip;
                        }

                        position.IsInputPlate = true;
                        // Legend starts at Empty for every found well. Assigned wells then get
                        // AnyKind and are deselected, and unassigned wells with a name get
                        // InputSample.
                        position.Legend = ObjectModel.PlateControl.OrderType.Empty;

                        if (wellSettingsTO.IsAssigned == true)
                        {
                            position.IsInputAssigned = true;
                            position.Legend = ObjectModel.PlateControl.OrderType.AnyKind;
                            position.IsSelected = false;
                        }
                        else if (!(string.IsNullOrEmpty(wellSettingsTO.Name)))
                        {
                            position.Legend = ObjectModel.PlateControl.OrderType.InputSample;
                        }

                        // Selection is only switched on here, after the deselect above. An
                        // unselected, unassigned well keeps its earlier IsSelected value.
                        if (wellSettingsTO.IsSelected == true)
                        {
                            position.IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first well in Children whose WellName equals the name, scanning row by row
        /// within RowShapes by ColShapes, or null when none matches.
        /// </summary>
        private WellPositionControl GetWellPositionControl(string wellName)
        {
            int iRow = 0;
            int iCol = 0;

            int rows = RowShapes;
            int cols = ColShapes;

            WellPositionControl child = new WellPositionControl();

            for (iRow = 0; iRow < rows; iRow++)
            {
                for (iCol = 0; iCol < cols; iCol++)
                {
                    child = Children[iRow][iCol];

                    if (child.WellName == wellName)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        #endregion Methods

        #region Callback
        private static void CallbackWellInputAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            ColumnControlWithSamples plateProperty = (ColumnControlWithSamples)property;
            plateProperty.WellInputAssignment = (WellControlSummaryTO)args.NewValue;
        }
        #endregion
    }
}

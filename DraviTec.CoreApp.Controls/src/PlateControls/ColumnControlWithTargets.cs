/*
 * Paints the wells of a column plate as output targets from a WellTargetSummaryTO and labels each
 * plate column with the column it came from. As in ColumnControlWithSamples, the change callback
 * routes new values through the CLR setter, which, like OnApplyTemplate, reruns
 * ApplyOutputPlateItemsOnGrid. That method finds each entry's well by name in Children and its
 * column label by tag in ChildrenOrigin, then copies state onto both.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using System.Globalization;
using System.Windows.Controls;

namespace DraviTec.CoreApp.Controls.PlateControls
{
    public class ColumnControlWithTargets : RectangleColumnControl
    {
        #region Dependency Property

        public static readonly DependencyProperty WellOutputAssignmentProperty;

        #region Constructors

        /// <summary>
        /// The callback lets values set by bindings or styles, which skip the CLR setter, still
        /// reach the grid.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AB: This has to be done in constructor.")]
        static ColumnControlWithTargets()
        {
            WellOutputAssignmentProperty = DependencyProperty.Register(
                "WellOutputAssignment",
                typeof(WellTargetSummaryTO),
                typeof(ColumnControlWithTargets),
                new FrameworkPropertyMetadata(CallbackWellOutputAssignment));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnControlWithTargets), new FrameworkPropertyMetadata(typeof(ColumnControlWithTargets)));
        }
        #endregion Constructors

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyOutputPlateItemsOnGrid();
        }

        public WellTargetSummaryTO WellOutputAssignment
        {
            get
            {
                return (WellTargetSummaryTO)GetValue(WellOutputAssignmentProperty);
            }

            set
            {
                // The callback fires inside SetValue and calls this setter again with the same
                // value. No callback follows an unchanged value, so the nesting ends there.
                SetValue(WellOutputAssignmentProperty, value);
                if (Children != null)
                {
                    ApplyOutputPlateItemsOnGrid();
                }
            }
        }
        #endregion Dependency Property
        #region Methods
        public void ApplyOutputPlateItemsOnGrid()
        {
            base.OnApplyTemplate();

            if (WellOutputAssignment != null)
            {
                for (int iCount = 0; iCount < WellOutputAssignment.WellTargetSummary.Count; ++iCount)
                {
                    WellTargetTO wellSettingsTO = (WellTargetTO)WellOutputAssignment.WellTargetSummary[iCount];
                    // The text "row" is removed from the label, so "rowC2" is matched against the
                    // well named "C2".
                    string wellName = wellSettingsTO.WellPosition.Label.Replace("row", String.Empty);

                    WellPositionControl positionControl = GetWellPositionControl(wellName);
                    if (positionControl != null)
                    {
                        positionControl.IsInputPlate = false;
                        // Legend is copied straight from the entry rather than derived as in the
                        // sample control.
                        positionControl.Legend = wellSettingsTO.Legend;

                        // Only assigned wells get the black fill and the entry's tooltip, which is
                        // copied even when null.
                        if (wellSettingsTO.IsAssigned)
                        {
                            positionControl.AnyKindShapeFillColor = Colors.Black;
                            positionControl.WellToolTip = wellSettingsTO.WellToolTip;
                        }

                        // The label for the well's plate column shows OriginColumn. Wells sharing
                        // a column each write it, so the last entry for that column wins.
                        Label columnOrigin = GetOutputColumn(wellSettingsTO.WellPosition.Column);
                        if (columnOrigin != null)
                        {
                            columnOrigin.Content = wellSettingsTO.OriginColumn;
                        }

                        // Unlike the sample control, selection is copied both ways, so unselected
                        // entries clear an earlier selection.
                        positionControl.IsSelected = wellSettingsTO.IsSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Matches labels by Tag text built with the current culture, so column 4 looks for
        /// "OriginColumn4". It scans the first ColShapes labels of ChildrenOrigin and returns null
        /// if none matches.
        /// </summary>
        private Label GetOutputColumn(int originColumn)
        {
            string tagColumnValue = "OriginColumn" + originColumn.ToString(CultureInfo.CurrentCulture);
            Label column = new Label();

            for (int col = 0; col < ColShapes; col++)
            {
                column = ChildrenOrigin[col];
                string tagColum = column.Tag.ToString();

                if (tagColum == tagColumnValue)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// Same linear scan as in the sample control: it returns the first well in Children whose
        /// WellName equals the name, or null.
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
        private static void CallbackWellOutputAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            ColumnControlWithTargets plateProperty = (ColumnControlWithTargets)property;
            plateProperty.WellOutputAssignment = (WellTargetSummaryTO)args.NewValue;
        }
        #endregion
    }
}

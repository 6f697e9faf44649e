namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DraviTec.CoreApp.Controls.ObjectModel;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;

    /// <summary>
    /// One well of a plate control. The plate controls create the wells, set their state and
    /// handle their mouse events; the theme's template draws them from these properties.
    /// </summary>
    public class WellPositionControl : Control
    {
        /// <summary>
        /// Identifies the Legend dependency property.
        /// </summary>
        public static readonly DependencyProperty LegendProperty = DependencyProperty.Register("Legend", typeof(OrderType), typeof(WellPositionControl), new FrameworkPropertyMetadata(OrderType.Empty));

        /// <summary>
        /// Identifies the IsInputPlate dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInputPlateProperty = DependencyProperty.Register("IsInputPlate", typeof(bool), typeof(WellPositionControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsSelected dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(WellPositionControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsInputAssigned dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInputAssignedProperty = DependencyProperty.Register("IsInputAssigned", typeof(bool), typeof(WellPositionControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsAutoCalibrated dependency property.
        /// </summary>
        public static readonly DependencyProperty IsAutoCalibratedProperty = DependencyProperty.Register("IsAutoCalibrated", typeof(bool), typeof(WellPositionControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsReadOnlyWell dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyWellProperty = DependencyProperty.Register("IsReadOnlyWell", typeof(bool), typeof(WellPositionControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the DiameterCrosshair dependency property.
        /// </summary>
        public static readonly DependencyProperty DiameterCrosshairProperty = DependencyProperty.Register("DiameterCrosshair", typeof(int), typeof(WellPositionControl), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Identifies the WellDiameter dependency property.
        /// </summary>
        public static readonly DependencyProperty WellDiameterProperty = DependencyProperty.Register("WellDiameter", typeof(double), typeof(WellPositionControl), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the WellSelectionSize dependency property.
        /// </summary>
        public static readonly DependencyProperty WellSelectionSizeProperty = DependencyProperty.Register("WellSelectionSize", typeof(int), typeof(WellPositionControl), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Identifies the CanvasHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty CanvasHeightProperty = DependencyProperty.Register("CanvasHeight", typeof(double), typeof(WellPositionControl), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the CanvasWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty CanvasWidthProperty = DependencyProperty.Register("CanvasWidth", typeof(double), typeof(WellPositionControl), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the WellName dependency property.
        /// </summary>
        public static readonly DependencyProperty WellNameProperty = DependencyProperty.Register("WellName", typeof(string), typeof(WellPositionControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the WellToolTip dependency property.
        /// </summary>
        public static readonly DependencyProperty WellToolTipProperty = DependencyProperty.Register("WellToolTip", typeof(string), typeof(WellPositionControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the Targets dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetsProperty = DependencyProperty.Register("Targets", typeof(WellTargetTO), typeof(WellPositionControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the WellPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty WellPositionProperty = DependencyProperty.Register("WellPosition", typeof(WellPosition), typeof(WellPositionControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the AnyKindShapeFillColor dependency property.
        /// </summary>
        public static readonly DependencyProperty AnyKindShapeFillColorProperty = DependencyProperty.Register("AnyKindShapeFillColor", typeof(Color), typeof(WellPositionControl), new FrameworkPropertyMetadata(Colors.Transparent));

        /// <summary>
        /// Initializes static members of the <see cref="WellPositionControl"/> class.
        /// </summary>
        static WellPositionControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WellPositionControl), new FrameworkPropertyMetadata(typeof(WellPositionControl)));
        }

        /// <summary>
        /// Gets or sets Legend.
        /// </summary>
        public OrderType Legend
        {
            get { return (OrderType)this.GetValue(LegendProperty); }
            set { this.SetValue(LegendProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsInputPlate.
        /// </summary>
        public bool IsInputPlate
        {
            get { return (bool)this.GetValue(IsInputPlateProperty); }
            set { this.SetValue(IsInputPlateProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)this.GetValue(IsSelectedProperty); }
            set { this.SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsInputAssigned.
        /// </summary>
        public bool IsInputAssigned
        {
            get { return (bool)this.GetValue(IsInputAssignedProperty); }
            set { this.SetValue(IsInputAssignedProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsAutoCalibrated.
        /// </summary>
        public bool IsAutoCalibrated
        {
            get { return (bool)this.GetValue(IsAutoCalibratedProperty); }
            set { this.SetValue(IsAutoCalibratedProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsReadOnlyWell.
        /// </summary>
        public bool IsReadOnlyWell
        {
            get { return (bool)this.GetValue(IsReadOnlyWellProperty); }
            set { this.SetValue(IsReadOnlyWellProperty, value); }
        }

        /// <summary>
        /// Gets or sets DiameterCrosshair.
        /// </summary>
        public int DiameterCrosshair
        {
            get { return (int)this.GetValue(DiameterCrosshairProperty); }
            set { this.SetValue(DiameterCrosshairProperty, value); }
        }

        /// <summary>
        /// Gets or sets WellDiameter.
        /// </summary>
        public double WellDiameter
        {
            get { return (double)this.GetValue(WellDiameterProperty); }
            set { this.SetValue(WellDiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets WellSelectionSize.
        /// </summary>
        public int WellSelectionSize
        {
            get { return (int)this.GetValue(WellSelectionSizeProperty); }
            set { this.SetValue(WellSelectionSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets CanvasHeight.
        /// </summary>
        public double CanvasHeight
        {
            get { return (double)this.GetValue(CanvasHeightProperty); }
            set { this.SetValue(CanvasHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets CanvasWidth.
        /// </summary>
        public double CanvasWidth
        {
            get { return (double)this.GetValue(CanvasWidthProperty); }
            set { this.SetValue(CanvasWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets WellName.
        /// </summary>
        public string WellName
        {
            get { return (string)this.GetValue(WellNameProperty); }
            set { this.SetValue(WellNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets WellToolTip.
        /// </summary>
        public string WellToolTip
        {
            get { return (string)this.GetValue(WellToolTipProperty); }
            set { this.SetValue(WellToolTipProperty, value); }
        }

        /// <summary>
        /// Gets or sets Targets.
        /// </summary>
        public WellTargetTO Targets
        {
            get { return (WellTargetTO)this.GetValue(TargetsProperty); }
            set { this.SetValue(TargetsProperty, value); }
        }

        /// <summary>
        /// Gets or sets WellPosition.
        /// </summary>
        public WellPosition WellPosition
        {
            get { return (WellPosition)this.GetValue(WellPositionProperty); }
            set { this.SetValue(WellPositionProperty, value); }
        }
    
        /// <summary>
        /// Gets or sets the fill colour of an assigned well.
        /// </summary>
        public Color AnyKindShapeFillColor
        {
            get { return (Color)this.GetValue(AnyKindShapeFillColorProperty); }
            set { this.SetValue(AnyKindShapeFillColorProperty, value); }
        }
    }
}

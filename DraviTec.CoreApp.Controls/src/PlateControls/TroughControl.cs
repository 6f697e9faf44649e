using PlateControl = DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace DraviTec.CoreApp.Controls.PlateControls
{
    /// <summary>
    /// Represents the user control of trough from TSR.
    /// </summary>
    [TemplatePart(Name = PART_CANVAS, Type = typeof(Canvas))]
    public class TroughControl : Control
    {
        /// <summary>
        /// The canvas part.
        /// </summary>
        private const string PART_CANVAS = "PART_CANVAS2";

        /// <summary>
        /// The canvas width.
        /// </summary>
        private const double CanvasWidthDefaultValue = 100;

        /// <summary>
        /// The canvas height.
        /// </summary>
        private const double CanvasHeightDefaultValue = 100;

        /// <summary>
        /// The trough width.
        /// </summary>
        private const double TroughWidthDefaultValue = 30;

        /// <summary>
        /// The trough height.
        /// </summary>
        private const double TroughHeightDefaultValue = 30;

        /// <summary>
        /// The selection padding.
        /// </summary>
        private const double SelectionPaddingDefaultValue = 0;

        /// <summary>
        /// The selection thickness.
        /// </summary>
        private const double SelectionStrokeThicknessDefaultValue = 4;

        /// <summary>
        /// The canvas part.
        /// </summary>
        private Canvas canvas;

        /// <summary>
        /// The left caption.
        /// </summary>
        private string leftCaption;

        /// <summary>
        /// The top caption.
        /// </summary>
        private string topCaption;

        /// <summary>
        /// if it is extended.
        /// </summary>
        private bool isExtended;

        /// <summary>
        /// The outer surface.
        /// </summary>
        private System.Windows.Shapes.Path outerSurface;


        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(TroughControl), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(CallbackIsSelected)));

        /// <summary>
        /// Identifies the <see cref="IsWellTransparent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsWellTransparentProperty = DependencyProperty.Register("IsWellTransparent", typeof(bool), typeof(TroughControl), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(CallbackIsWellTransparent)) { BindsTwoWayByDefault = true });

        /// <summary>
        /// Identifies the <see cref="CanvasWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanvasWidthProperty = DependencyProperty.Register("CanvasWidth", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(CanvasWidthDefaultValue));

        /// <summary>
        /// Identifies the <see cref="CanvasHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanvasHeightProperty = DependencyProperty.Register("CanvasHeight", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(CanvasHeightDefaultValue));

        /// <summary>
        /// Identifies the <see cref="SelectionPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionPaddingProperty = DependencyProperty.Register("SelectionPadding", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(SelectionPaddingDefaultValue));

        /// <summary>
        ///  Identifies the <see cref="SelectionStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionStrokeThicknessProperty = DependencyProperty.Register("SelectionStrokeThickness", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(SelectionStrokeThicknessDefaultValue));

        /// <summary>
        ///  Identifies the <see cref="Legend"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LegendProperty = DependencyProperty.Register("Legend", typeof(PlateControl.OrderType), typeof(TroughControl), new FrameworkPropertyMetadata(PlateControl.OrderType.Empty, new PropertyChangedCallback(CallbackLegend)));

        /// <summary>
        ///  Identifies the <see cref="TroughHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TroughHeightProperty = DependencyProperty.Register("TroughHeight", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(TroughHeightDefaultValue, new PropertyChangedCallback(CallbackHeight)) { BindsTwoWayByDefault = true });

        /// <summary>
        ///  Identifies the <see cref="TroughWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TroughWidthProperty = DependencyProperty.Register("TroughWidth", typeof(double), typeof(TroughControl), new FrameworkPropertyMetadata(TroughWidthDefaultValue, new PropertyChangedCallback(CallbackWidth)) { BindsTwoWayByDefault = true });

        /// <summary>
        ///  Identifies the <see cref="IsReadOnlyTrough"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyTroughProperty = DependencyProperty.Register("IsReadOnlyTrough", typeof(bool), typeof(TroughControl), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(CallbackIsReadOnlyTrough)) { BindsTwoWayByDefault = true });

        /// <summary>
        ///  Identifies the <see cref="IsShowToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowToolTipProperty = DependencyProperty.Register("IsShowToolTip", typeof(bool), typeof(TroughControl), new FrameworkPropertyMetadata(true));

        /// <summary>
        ///  Identifies the <see cref="TroughToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TroughToolTipProperty = DependencyProperty.Register("TroughToolTip", typeof(string), typeof(TroughControl), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(CallbackTroughToolTip)) { BindsTwoWayByDefault = true });

        /// <summary>
        /// Identifies the <see cref="TroughBackgroundColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TroughBackgroundColorProperty = DependencyProperty.Register("TroughBackgroundColor", typeof(Color), typeof(TroughControl), new FrameworkPropertyMetadata(Colors.White, new PropertyChangedCallback(CallbackTroughBackgroundColor)) { BindsTwoWayByDefault = true });
        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="TroughControl"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Required for project to have method call from static DP.")]
        static TroughControl()
        {
            // This points the default style key at this type, so the control's template comes from
            // the theme style for TroughControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TroughControl), new FrameworkPropertyMetadata(typeof(TroughControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TroughControl"/> class.
        /// </summary>
        public TroughControl()
            : base()
        {
            // The frame Path is created once and reused, so its MouseDown subscription survives
            // every redraw that clears the canvas.
            this.outerSurface = new System.Windows.Shapes.Path();

            this.Loaded += new RoutedEventHandler(this.TrufControl_Loaded);
            this.Unloaded += new RoutedEventHandler(this.TrufControl_Unloaded);
        }
    
        /// <summary>
        /// Handles the event raised when the <see cref="TroughControl"/> is unloaded.
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e">The parameter includes the event data.</param>
        private void TrufControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The handler on the reused frame is detached on unload; Loaded attaches it again.
            this.outerSurface.MouseDown -= this.SelectionSurface_MouseDown;
        }

        /// <summary>
        /// Handles the event raised when the <see cref="TroughControl"/> is loaded.
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e">The parameter includes the event data.</param>
        private void TrufControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription when the control
            // is loaded more than once, for example after being re-parented.
            this.outerSurface.MouseDown -= this.SelectionSurface_MouseDown;
            this.outerSurface.MouseDown += this.SelectionSurface_MouseDown;
        }

        /// <summary>
        /// Called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a Canvas named by PART_CANVAS. The cast throws if the part
            // has another type, and the calls below need the part to be present.
            this.canvas = (Canvas)this.GetTemplateChild(PART_CANVAS);

            // The white background is applied only when the template is applied. Toggling
            // IsWellTransparent afterwards does not change the canvas.
            if (!this.IsWellTransparent)
            {
                this.canvas.Background = new SolidColorBrush(Colors.White);
            }

            // The canvas size is stored in the dependency properties before drawing, because
            // CreateCalibration centres the marker on these values.
            this.CanvasWidth = this.TroughWidth + this.SelectionPadding;
            this.CanvasHeight = this.TroughHeight + this.SelectionPadding;

            this.canvas.Width = this.CanvasWidth;
            this.canvas.Height = this.CanvasHeight;

            // Clicks on the canvas toggle the selection. This handler is attached on every
            // template application and is never removed here.
            this.canvas.MouseDown += this.TrufControl_MouseDown;

            this.GenerateShape();
        }

        #region Functions
        /// <summary>
        /// Generate Shape.
        /// </summary>
        private void GenerateShape()
        {
            if (this.canvas != null)
            {
                // All children are cleared first, so each call rebuilds the whole drawing and
                // nothing is added twice. The frame is added first, so the trough and the marker
                // are drawn on top of it.
                this.canvas.Children.Clear();
                this.CreateOuterSurface();
                this.canvas.Children.Add(this.outerSurface);

                // Any other Legend value, including Empty, draws only the selection frame.
                if (this.Legend == PlateControl.OrderType.Trough)
                {
                    this.CreateTrough();
                }

                // Calibration kinds draw the plain trough first and then the crosshair, so the
                // marker sits above the filled rectangle.
                if (this.Legend == PlateControl.OrderType.Calibration || this.Legend == PlateControl.OrderType.AutoCalibration)
                {
                    this.CreateTrough();
                    this.CreateCalibration();
                }
            }
        }

        /// <summary>
        /// Creates a trough on <see cref="TroughControl"/>.
        /// </summary>
        private void CreateTrough()
        {
            RectangleGeometry rect = new RectangleGeometry();
            // The rectangle is inset by half the padding on each side, so the padding is split
            // evenly around the trough. With a padding of 10 and a width of 30, it spans 5 to 35.
            rect.Rect = new Rect(this.SelectionPadding / 2, this.SelectionPadding / 2, this.TroughWidth, this.TroughHeight);

            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();

            path.Fill = new SolidColorBrush(this.TroughBackgroundColor);
            path.Stroke = Brushes.Black;
            path.StrokeThickness = 1.5;
            path.Data = rect;

            // The tooltip is attached only when the trough is drawn. Changing IsShowToolTip or
            // TroughToolTip later takes effect only at the next GenerateShape.
            if (this.IsShowToolTip)
            {
                path.ToolTip = this.TroughToolTip;
            }

            this.canvas.Children.Add(path);

            this.AddLableToTrough();
        }
        /// <summary>
        /// Adds the captions to the trough.
        /// </summary>
        private void AddLableToTrough()
        {
            // Extended mode always adds both captions, even when they are null or empty.
            // Non-extended mode adds only the captions that have visible text.
            if (this.IsExtended == true)
            {

                // In extended mode, both captions sit above the trough at one quarter and three
                // quarters of its width, shifted 5 units to the left. With a width of 30, the left
                // margins are 2.5 and 17.5.
                double dblQuarterWidth = this.TroughWidth / 4;
                System.Windows.Controls.Label lblLeftCaption = new System.Windows.Controls.Label();
                lblLeftCaption.Content = this.LeftCaption;
                lblLeftCaption.FontFamily = new System.Windows.Media.FontFamily("Arial");
                lblLeftCaption.FontWeight = System.Windows.FontWeights.Bold;
                lblLeftCaption.FontSize = 10;
                lblLeftCaption.Margin = new System.Windows.Thickness(dblQuarterWidth - 5, -15, 0, 0);
                this.canvas.Children.Add(lblLeftCaption);


                System.Windows.Controls.Label lblTopCaption = new System.Windows.Controls.Label();
                lblTopCaption.Content = this.TopCaption;
                lblTopCaption.FontFamily = new System.Windows.Media.FontFamily("Arial");
                lblTopCaption.FontWeight = System.Windows.FontWeights.Bold;
                lblTopCaption.FontSize = 10;
                lblTopCaption.Margin = new System.Windows.Thickness(dblQuarterWidth * 3 - 5, -15, 0, 0);
                this.canvas.Children.Add(lblTopCaption);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(this.LeftCaption))
                {

                    System.Windows.Controls.Label lblLeftCaption = new System.Windows.Controls.Label();
                    lblLeftCaption.Content = this.LeftCaption;
                    lblLeftCaption.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    lblLeftCaption.FontWeight = System.Windows.FontWeights.Bold;
                    lblLeftCaption.FontSize = 10;
                    // The non-extended left caption sits 15 units left of the canvas, at half the
                    // trough height. It can therefore draw outside the canvas bounds.
                    lblLeftCaption.Margin = new System.Windows.Thickness(-15, this.TroughHeight / 2, 0, 0);
                    this.canvas.Children.Add(lblLeftCaption);
                }

                if (!String.IsNullOrWhiteSpace(this.TopCaption))
                {
                    System.Windows.Controls.Label lblTopCaption = new System.Windows.Controls.Label();
                    lblTopCaption.Content = this.TopCaption;
                    lblTopCaption.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    lblTopCaption.FontWeight = System.Windows.FontWeights.Bold;
                    lblTopCaption.FontSize = 10;
                    // The non-extended top caption is centred roughly over the trough and placed
                    // 15 units above it.
                    lblTopCaption.Margin = new System.Windows.Thickness(this.TroughWidth / 2 - 5, -15, 0, 0);
                    this.canvas.Children.Add(lblTopCaption);
                }
            }
        }

        /// <summary>
        /// Creates outer Surface on <see cref="TroughControl"/>.
        /// </summary>
        private void CreateOuterSurface()
        {
            // The selection frame is shrunk by half its stroke so the stroke stays inside the
            // canvas. With the defaults, 30 + 0 - 4 / 2 gives 28 for each side.
            double canvasWidth = this.TroughWidth + this.SelectionPadding - (this.SelectionStrokeThickness / 2);
            double canvasHeight = this.TroughHeight + this.SelectionPadding - (this.SelectionStrokeThickness / 2);

            if (this.IsSelected)
            {
                RectangleGeometry rect = new RectangleGeometry();
                // The frame starts at 1,1 rather than 0,0, which offsets it by one unit from the
                // canvas corner.
                rect.Rect = new Rect(1, 1, canvasWidth, canvasHeight);

                this.outerSurface.StrokeThickness = this.SelectionStrokeThickness;
                this.outerSurface.Stroke = new SolidColorBrush(Color.FromRgb(170, 202, 240));
                this.outerSurface.Data = rect;
                this.outerSurface.Visibility = Visibility.Visible;
            }
            else if (this.outerSurface != null)
            {
                this.outerSurface.Visibility = Visibility.Hidden;
            }

            // This overwrites the canvas size set in OnApplyTemplate, so after every redraw the
            // canvas is the frame size (28 by default), not TroughWidth + SelectionPadding (30).
            this.canvas.Width = canvasWidth;
            this.canvas.Height = canvasHeight;
        }

        /// <summary>
        /// Creates calibration Surface on <see cref="TroughControl"/>.
        /// </summary>
        private void CreateCalibration()
        {
            // The marker is sized from the shorter side so that it fits inside a non-square
            // trough. With the defaults, min(30, 30) * 0.6 gives 18.
            double dblFormat = this.TroughHeight <= this.TroughWidth ? this.TroughHeight : this.TroughWidth;

            dblFormat = dblFormat * 0.6;

            double dblFlaskWidth = dblFormat;
            double dblFlaskHeight = dblFormat;

            PathFigure linePathFig = new PathFigure();
            // The marker is centred on CanvasWidth and CanvasHeight, which OnApplyTemplate sets to
            // the trough size plus padding. With the defaults, the centre is 15,15 and the
            // horizontal line runs from x = 6 to x = 24.
            linePathFig.StartPoint = new Point((this.CanvasWidth / 2) - (dblFlaskWidth / 2), (this.CanvasHeight / 2));

            LineSegment seg2 = new LineSegment();
            seg2.Point = new Point((this.CanvasWidth / 2) + (dblFlaskWidth / 2), (this.CanvasHeight / 2));

            PathSegmentCollection pColl = new PathSegmentCollection();
            pColl.Add(seg2);

            linePathFig.Segments = pColl;
            PathFigureCollection figColl = new PathFigureCollection();
            figColl.Add(linePathFig);

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures = figColl;

            System.Windows.Shapes.Path hLine = new System.Windows.Shapes.Path();
            hLine.Data = pathGeometry;
            hLine.StrokeThickness = 2;
            // The auto-calibration marker uses a different stroke colour from the manual one. The
            // vertical line below repeats the same choice.
            if (this.Legend == PlateControl.OrderType.AutoCalibration)
            {
                hLine.Stroke = new SolidColorBrush(Color.FromRgb(157, 160, 168));
            }
            else
            {
                hLine.Stroke = new SolidColorBrush(Color.FromRgb(0, 77, 159));
            }

            this.canvas.Children.Add(hLine);

            linePathFig = new PathFigure();
            linePathFig.StartPoint = new Point((this.CanvasWidth / 2), (this.CanvasHeight / 2) - (dblFlaskHeight / 2));

            seg2 = new LineSegment();
            seg2.Point = new Point((this.CanvasWidth / 2), (this.CanvasHeight / 2) + (dblFlaskHeight / 2));

            pColl = new PathSegmentCollection();
            pColl.Add(seg2);

            linePathFig.Segments = pColl;
            figColl = new PathFigureCollection();
            figColl.Add(linePathFig);

            pathGeometry = new PathGeometry();
            pathGeometry.Figures = figColl;

            System.Windows.Shapes.Path vLine = new System.Windows.Shapes.Path();
            vLine.Data = pathGeometry;
            vLine.StrokeThickness = 2;
            if (this.Legend == PlateControl.OrderType.AutoCalibration)
            {
                vLine.Stroke = new SolidColorBrush(Color.FromRgb(157, 160, 168));
            }
            else
            {
                vLine.Stroke = new SolidColorBrush(Color.FromRgb(0, 77, 159));
            }

            this.canvas.Children.Add(vLine);

            System.Windows.Shapes.Path dotPath = new System.Windows.Shapes.Path();
            // A small white dot with a radius of 3 is drawn last, over the crossing point of the
            // two lines.
            Geometry myGeometry = new EllipseGeometry(new Point(this.CanvasWidth / 2, this.CanvasHeight / 2), 3, 3);

            dotPath.Fill = new SolidColorBrush(Colors.White);
            dotPath.Data = myGeometry;

            this.canvas.Children.Add(dotPath);
        }

        #endregion

        #region MouseDown functions

        /// <summary>
        /// Handler for mouse down over the background surface.
        /// </summary>
        /// <param name="sender">Sender of the mouse events.</param>
        /// <param name="e">The mouse event details.</param>
        private void SelectionSurface_MouseDown(object sender, MouseButtonEventArgs e)
        {
                // A click on the frame toggles the selection only when the trough is editable.
                if (!this.IsReadOnlyTrough)
                {
                    this.IsSelected = !this.IsSelected;
                    e.Handled = true;
                }
        }

        /// <summary>
        /// Handles the mouse button down event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The mouse button event argument.</param>
        private void TrufControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the canvas follows the same read-only rule as a click on the frame.
            if (!this.IsReadOnlyTrough)
            {
                this.IsSelected = !this.IsSelected;
            }
        }
        #endregion

        #region Dependency Properties methods

        /// <summary>
        /// Set isReadOnlyTrough to true just to display graphical representation.
        /// </summary>
        /// <param name="property">dependencyObject.</param>
        /// <param name="args">args event arguments.</param>
        private static void CallbackIsReadOnlyTrough(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            // This writes the new value back to the same property. The value is unchanged, so no
            // further callback is raised.
            TroughControl trough = (TroughControl)property;
            trough.IsReadOnlyTrough = (bool)args.NewValue;
        }

        /// <summary>
        /// Sets the IsWellTransparent to properties of TroughUserControl.
        /// </summary>
        /// <param name="property">dependencyObject.</param>
        /// <param name="args">args event arguments.</param>
        private static void CallbackIsWellTransparent(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            trough.IsWellTransparent = (bool)args.NewValue;
        }

        /// <summary>
        /// Sets the height of trough.
        /// </summary>
        /// <param name="property">dependencyObject.</param>
        /// <param name="args">args event arguments.</param>
        private static void CallbackHeight(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            trough.TroughHeight = (double)args.NewValue;
            if (trough.canvas != null)
            {
                trough.CanvasHeight = trough.TroughHeight + trough.SelectionPadding;
                trough.GenerateShape();
            }
        }

        /// <summary>
        /// Sets the width of trough.
        /// </summary>
        /// <param name="property">dependencyObject.</param>
        /// <param name="args">args event arguments.</param>
        private static void CallbackWidth(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            trough.TroughWidth = (double)args.NewValue;
            if (trough.canvas != null)
            {
                trough.CanvasWidth = trough.TroughWidth + trough.SelectionPadding;
                trough.GenerateShape();
            }
        }

        /// <summary>
        /// Sets the tooltip of TroughControl.
        /// </summary>
        /// <param name="property">dependencyObject.</param>
        /// <param name="args">args event arguments.</param>
        private static void CallbackTroughToolTip(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            trough.TroughToolTip = (string)args.NewValue;
        }

        /// <summary>
        /// Sets <see cref="TroughControl.TroughBackgroundColor"/> property.
        /// </summary>
        /// <param name="property">The dependencyObject.</param>
        /// <param name="args">The event arguments.</param>
        private static void CallbackTroughBackgroundColor(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            trough.TroughBackgroundColor = (Color)args.NewValue;
        }

        /// <summary>
        /// Redraws the shape when <see cref="TroughControl.Legend"/> changes.
        /// </summary>
        /// <param name="property">The dependencyObject.</param>
        /// <param name="args">The event arguments.</param>
        private static void CallbackLegend(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            if (trough.canvas != null)
            {
                trough.GenerateShape();
            }
        }

        /// <summary>
        /// Updates the selection frame when <see cref="TroughControl.IsSelected"/> changes.
        /// </summary>
        /// <param name="property">The dependencyObject.</param>
        /// <param name="args">The event arguments.</param>
        private static void CallbackIsSelected(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughControl trough = (TroughControl)property;
            if (trough.canvas != null && !trough.IsReadOnlyTrough)
            {
                trough.CreateOuterSurface();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Height for TroughWidget.
        /// </summary>
        public double TroughHeight
        {
            get
            {
                return (double)this.GetValue(TroughHeightProperty);
            }

            set
            {
                this.SetValue(TroughHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets width of the trough user control width.
        /// </summary>
        public double TroughWidth
        {
            get
            {
                return (double)this.GetValue(TroughWidthProperty);
            }

            set
            {
                this.SetValue(TroughWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the canvas width.
        /// </summary>
        public double CanvasWidth
        {
            get
            {
                return (double)this.GetValue(CanvasWidthProperty);
            }

            set
            {
                this.SetValue(CanvasWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the height of canvas.
        /// </summary>
        public double CanvasHeight
        {
            get
            {
                return (double)this.GetValue(CanvasHeightProperty);
            }

            set
            {
                this.SetValue(CanvasHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selection Padding for TroughWidget.
        /// </summary>
        public double SelectionPadding
        {
            get
            {
                return (double)this.GetValue(SelectionPaddingProperty);
            }

            set
            {
                this.SetValue(SelectionPaddingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selection stroke thickness for TroughWidget.
        /// </summary>
        public double SelectionStrokeThickness
        {
            get
            {
                return (double)this.GetValue(SelectionStrokeThicknessProperty);
            }

            set
            {
                this.SetValue(SelectionStrokeThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of the trough.
        /// </summary>
        public Color TroughBackgroundColor
        {
            get
            {
                return (Color)this.GetValue(TroughBackgroundColorProperty);
            }

            set
            {
                this.SetValue(TroughBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the content of control.
        /// </summary>
        public PlateControl.OrderType Legend
        {
            get
            {
                return (PlateControl.OrderType)this.GetValue(TroughControl.LegendProperty);
            }

            set
            {
                this.SetValue(TroughControl.LegendProperty, value);

                // The shape is regenerated whenever Legend changes after the template is
                // applied; before that, OnApplyTemplate draws it.
                if (this.canvas != null)
                {
                    this.GenerateShape();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip of TroughUserControl.
        /// </summary>
        public string TroughToolTip
        {
            get
            {
                return (string)this.GetValue(TroughToolTipProperty);
            }

            set
            {
                this.SetValue(TroughToolTipProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TroughUserControl IsReadOnly.
        /// </summary>
        public bool IsReadOnlyTrough
        {
            get
            {
                return (bool)this.GetValue(IsReadOnlyTroughProperty);
            }

            set
            {
                this.SetValue(IsReadOnlyTroughProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tooltip is enabled.
        /// </summary>
        public bool IsShowToolTip
        {
            get
            {
                return (bool)this.GetValue(IsShowToolTipProperty);
            }

            set
            {
                this.SetValue(IsShowToolTipProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets IsSelected.
        /// </summary>
        /// <value>IsSelected, specifies if troughControl is selected or not.</value>
        public bool IsSelected
        {
            get
            {
                return (bool)this.GetValue(IsSelectedProperty);
            }

            set
            {
                // Setting the same value is ignored, so repeated assignments cause no redraw.
                if (this.IsSelected != value)
                {
                    this.SetValue(IsSelectedProperty, value);
                    if (this.canvas != null)
                    {
                        if (!this.IsReadOnlyTrough)
                        {
                            // The frame is only rebuilt here when the trough is editable and the
                            // template has been applied; a read-only trough keeps the frame it was
                            // drawn with even if IsSelected is changed in code.
                            this.CreateOuterSurface();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TroughControl is WellTransparent.
        /// </summary>
        /// <value>IsWellTransparent.</value>
        public bool IsWellTransparent
        {
            get
            {
                return (bool)this.GetValue(IsWellTransparentProperty);
            }

            set
            {
                this.SetValue(IsWellTransparentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the left caption.
        /// </summary>
        public string LeftCaption
        {
            get
            {
                // Captions and IsExtended are plain fields, not dependency properties. Setting
                // them does not redraw, so they must be set before the template is applied or
                // before the next GenerateShape.
                return this.leftCaption;

            }
            set
            {
                if (this.leftCaption != value)
                {
                    this.leftCaption = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether it is extended or not.
        /// </summary>
        public bool IsExtended
        {
            get
            {
                return this.isExtended;
            }

            set
            {
                // The extended flag is read only by AddLableToTrough, when the trough is drawn.
                if (this.isExtended != value)
                {
                    this.isExtended = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the top caption.
        /// </summary>
        public string TopCaption
        {
            get
            {
                return this.topCaption;
            }

            set
            {
                if (this.topCaption != value)
                {
                    this.topCaption = value;
                }
            }
        }

        #endregion
    }
}

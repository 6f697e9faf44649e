/*
 * Draws a plate of wells as a WPF grid inside the template's PART_CANVAS1 canvas and lets the user
 * select whole columns of wells with the mouse. OnApplyTemplate and the RowShapes and ColShapes
 * setters call CreateGrid, which sizes the canvas from the shape, spacing and header properties
 * and then has CreateRectangles build a new grid. That grid holds numbered column headers,
 * lettered row headers, one WellPositionControl per cell and an optional footer row of labels. The
 * wells are kept in the jagged children array, indexed [row - 1][column - 1], and the footer
 * labels in childrenOrigin; both arrays are replaced on every rebuild. Mouse handlers on the wells
 * and header labels share the mouseClicked flag and the first and last selected wells to select
 * single columns, Shift ranges and dragged ranges, and Ctrl keeps earlier selections.
 */
namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using CoreApp.Controls.ObjectModel;
    using PlateControl = DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

    /// <summary>
    /// Rectangle plate control.
    /// </summary>
    public class RectangleColumnControl : Control
    {
        #region Variable Definations

        /// <summary>
        /// Name of the canvas part CreateGrid looks up; if the applied template has no Canvas of
        /// this name, nothing is drawn.
        /// </summary>
        private const string PART_CANVAS = "PART_CANVAS1";
        /// <summary>
        /// Border part that CreateGrid resizes and outlines when IsBorderVisible is true.
        /// </summary>
        private const string PART_CANVAS_BORDER = "PART_CANVAS1_BORDER";
        /// <summary>
        /// Defaults for RectangleWidth and RectangleHeight, kept only until CreateGrid writes the
        /// computed plate size over them.
        /// </summary>
        private const double RectangleWidthPlaceHolder = 250.0;
        private const double RectangleHeightPlaceHolder = 300.0;
        /// <summary>
        /// Default DiameterEachShape in pixels; together with the spacing it fixes the size of each
        /// grid cell.
        /// </summary>
        private const int DefaultDiameter = 17;
        private const int PlateLabelMargin = 5;
        private const int FooterMargin = 5;
        /// <summary>
        /// Default HeaderSpacingLeft; CreateGrid also adds it to the diameter to get the extra
        /// canvasWidth and borderHeight terms.
        /// </summary>
        private const int LeftMargin = 10;
        /// <summary>
        /// Default for both RowSpacing and ColSpacing.
        /// </summary>
        private const int WellSpacing = 5;
        /// <summary>
        /// Default RectWellSelectionSize, which is handed to every well.
        /// </summary>
        private const int BorderMargin = 25;
        /// <summary>
        /// Default layout of 8 rows by 12 columns, giving 96 wells.
        /// </summary>
        private const int DefaultRowShapes = 8;
        private const int DefaultColShapes = 12;
        /// <summary>
        /// Set by a mouse press on a well and cleared on release; drag selection runs only while it
        /// is true.
        /// </summary>
        private bool mouseClicked;
        /// <summary>
        /// Diameter plus LeftMargin, recomputed in CreateGrid and added once to the canvas width;
        /// borderHeight is the same sum, added once to the height.
        /// </summary>
        private int canvasWidth;
        private int borderHeight;
        /// <summary>
        /// Extra width of the column being built in the header and footer loops: headerCellWidth
        /// for column 0, otherwise 0.
        /// </summary>
        private int startCellNumber;
        /// <summary>
        /// Extra width of grid column 0, which holds the row letters.
        /// </summary>
        private int headerCellWidth;
        private Canvas canvas;
        /// <summary>
        /// These fields hold the label most recently built by CreateRectangles; each loop iteration
        /// replaces them.
        /// </summary>
        private Label headerRow1;
        private Label headerColumn1;
        private Label footerRow1;
        /// <summary>
        /// Wells by [row - 1][column - 1]; rebuilt with the grid, so references kept from an
        /// earlier build point at discarded wells.
        /// </summary>
        private WellPositionControl[][] children;
        /// <summary>
        /// Footer labels of columns 1..ColShapes at index column - 1; every entry stays null when
        /// IsShowFooter is false.
        /// </summary>
        private Label[] childrenOrigin;
        /// <summary>
        /// Anchor for range selection, set to the well of the last mouse press;
        /// lastSelectedPosition is the well last pressed or moved over.
        /// </summary>
        private WellPositionControl firstSelectedPosition;
        private WellPositionControl lastSelectedPosition;

        #endregion

        #region Dependency Property Defination

        /// <summary>
        /// Identifies the PositionContainmentType dependency property
        /// </summary>
        public static readonly DependencyProperty PositionContainmentTypeProperty;

        /// <summary>
        /// Identifies the RectangleWidth dependency property
        /// </summary>
        public static readonly DependencyProperty RectangleWidthProperty;

        /// <summary>
        /// Identifies the RectangleHeight dependency property
        /// </summary>
        public static readonly DependencyProperty RectangleHeightProperty;

        /// <summary>
        /// Identifies the HeaderSpacingLeft dependency property
        /// </summary>
        public static readonly DependencyProperty HeaderSpacingLeftProperty;

        /// <summary>
        /// Identifies the HeaderSpacingTop dependency property
        /// </summary>
        public static readonly DependencyProperty HeaderSpacingTopProperty;

        /// <summary>
        /// Identifies the IsBorderVisible dependency property
        /// </summary>
        public static readonly DependencyProperty IsBorderVisibleProperty;

        /// <summary>
        /// Identifies that it's a well control
        /// </summary>
        public static readonly DependencyProperty IsWellControlProperty;

        /// <summary>
        /// Identifies the RectWellSelectionSize dependency property
        /// </summary>
        public static readonly DependencyProperty RectWellSelectionSizeProperty;

        /// <summary>
        /// Identifies the RowShapes dependency property
        /// </summary>
        public static readonly DependencyProperty RowShapesProperty;

        /// <summary>
        /// Identifies the ColShapes dependency property
        /// </summary>
        public static readonly DependencyProperty ColShapesProperty;

        /// <summary>
        /// Identifies the DiameterEachShape dependency property
        /// </summary>
        public static readonly DependencyProperty DiameterEachShapeProperty;

        /// <summary>
        /// Identifies the RowSpacing dependency property
        /// </summary>
        public static readonly DependencyProperty RowSpacingProperty;

        /// <summary>
        /// Identifies the ColSpacing dependency property
        /// </summary>
        public static readonly DependencyProperty ColSpacingProperty;

        /// <summary>
        /// Identifies that if its input plate or output plate
        /// </summary>
        public static readonly DependencyProperty IsWellInputPlateProperty;

        /// <summary>
        /// Identifies the IsShowFooter dependency property
        /// </summary>
        public static readonly DependencyProperty IsShowFooterProperty;

        /// <summary>
        /// Identifies that a well is assigned in input plate
        /// </summary>
        public static readonly DependencyProperty IsAssignedProperty;

        /// <summary>
        /// Identifies the DefaultWellType dependency property
        /// </summary>
        public static readonly DependencyProperty DefaultWellTypeProperty;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers every dependency property before any instance exists. RowShapes, ColShapes,
        /// DiameterEachShape, RowSpacing and ColSpacing bind two-way by default and carry change
        /// callbacks that write the new value back through the CLR setters.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "RV: This has to be done in constructor.")]
        static RectangleColumnControl()
        {
            PositionContainmentTypeProperty = DependencyProperty.Register(
                "PositionContainmentType",
                typeof(PlateControl.OrderType),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(PlateControl.OrderType.Empty));

            RectangleWidthProperty = DependencyProperty.Register(
                "RectangleWidth",
                typeof(double),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(RectangleWidthPlaceHolder));

            RectangleHeightProperty = DependencyProperty.Register(
                "RectangleHeight",
                typeof(double),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(RectangleHeightPlaceHolder));

            HeaderSpacingLeftProperty = DependencyProperty.Register(
                "HeaderSpacingLeft",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(LeftMargin));

            HeaderSpacingTopProperty = DependencyProperty.Register(
                "HeaderSpacingTop",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(PlateLabelMargin));

            IsBorderVisibleProperty = DependencyProperty.Register(
                "IsBorderVisible",
                typeof(bool),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(false));

            IsWellControlProperty = DependencyProperty.Register(
                "IsWellControl",
                typeof(bool),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(true));

            RectWellSelectionSizeProperty = DependencyProperty.Register(
                "RectWellSelectionSize",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(BorderMargin));

            // A change through binding or SetValue fires CallbackRowshapes, which calls the
            // RowShapes setter and so rebuilds the plate.
            RowShapesProperty = DependencyProperty.Register(
                "RowShapes",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(DefaultRowShapes, new PropertyChangedCallback(CallbackRowshapes)) { BindsTwoWayByDefault = true });

            ColShapesProperty = DependencyProperty.Register(
                "ColShapes",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(DefaultColShapes, new PropertyChangedCallback(CallbackColshapes)) { BindsTwoWayByDefault = true });

            // CallbackDiameter writes the same value back, so a new diameter shows only at the
            // next CreateGrid.
            DiameterEachShapeProperty = DependencyProperty.Register(
                "DiameterEachShape",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(DefaultDiameter, new PropertyChangedCallback(CallbackDiameter)) { BindsTwoWayByDefault = true });

            RowSpacingProperty = DependencyProperty.Register(
                "RowSpacing",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(WellSpacing, new PropertyChangedCallback(CallbackRowspacing)) { BindsTwoWayByDefault = true });

            ColSpacingProperty = DependencyProperty.Register(
                "ColSpacing",
                typeof(int),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(WellSpacing, new PropertyChangedCallback(CallbackColspacing)) { BindsTwoWayByDefault = true });

            IsWellInputPlateProperty = DependencyProperty.Register(
                "IsWellInputPlate",
                typeof(bool),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(false));

            IsShowFooterProperty = DependencyProperty.Register(
                "IsShowFooter",
                typeof(bool),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(true));

            IsAssignedProperty = DependencyProperty.Register(
                "IsAssigned",
                typeof(bool),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(false));

            DefaultWellTypeProperty = DependencyProperty.Register(
                "DefaultWellType",
                typeof(PlateControl.OrderType),
                typeof(RectangleColumnControl),
                new FrameworkPropertyMetadata(PlateControl.OrderType.Empty));
            // Makes the control take its style, and with it the template holding PART_CANVAS1,
            // from the style keyed by its own type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RectangleColumnControl), new FrameworkPropertyMetadata(typeof(RectangleColumnControl)));
        }

        /// <summary>
        /// Initializes a new instance of the RectangleColumnControl class.
        /// </summary>
        public RectangleColumnControl()
            : base()
        {
            // Extra width given to grid column 0 and to the canvas for the row-letter headers.
            this.headerCellWidth = 20;
            // Unloaded detaches the well mouse handlers and Loaded attaches them again, so the
            // wells keep working after the control is reloaded.
            this.Unloaded += new RoutedEventHandler(RectangleColumnControl_Unloaded);
            this.Loaded += new RoutedEventHandler(RectangleColumnControl_Loaded);
        }

        /// <summary>
        /// Removing before adding means a well that already had one set of handlers from
        /// CreateRectangles still ends with one; removing a handler that is not attached does
        /// nothing.
        /// </summary>
        private void RectangleColumnControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.UnSubscribeEvent(true);
            this.UnSubscribeEvent(false);
        }

        /// <summary>
        /// Detaches the well handlers; the Loaded handler attaches them again to the same wells.
        /// </summary>
        private void RectangleColumnControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.UnSubscribeEvent(true);
        }

        #endregion

        #region ControlTemplate Implemetation

        /// <summary>
        /// The plate can only be built once the template exists, because CreateGrid needs its
        /// canvas part.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CreateGrid();
        }

        #endregion

        #region Property Accessors

        /// <summary>
        /// True while a mouse press on a well is in progress, read straight from mouseClicked.
        /// </summary>
        public bool IsSelectionInProgress
        {
            get { return mouseClicked; }
        }

        /// <summary>
        /// Gets or sets if its input or output plate
        /// </summary>
        public bool IsWellInputPlate
        {
            get { return (bool)GetValue(IsWellInputPlateProperty); }
            set { SetValue(IsWellInputPlateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show footer in input plate
        /// </summary>
        public bool IsShowFooter
        {
            get { return (bool)GetValue(IsShowFooterProperty); }
            set { SetValue(IsShowFooterProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show a well is assigned or not
        /// </summary>
        public bool IsAssigned
        {
            get
            {
                return (bool)GetValue(IsAssignedProperty);
            }

            set
            {
                // Only writes through this setter reach SetAssigned; IsAssignedProperty has no
                // change callback, so a value arriving from a binding is stored without marking
                // any well.
                if (this.IsAssigned != value)
                {
                    this.SetValue(IsAssignedProperty, value);
                    // Needs a built plate and a well that has been pressed or moved over, because
                    // SetAssigned writes to that well.
                    if (this.canvas != null && this.LastSelectedPosition != null)
                    {
                        this.SetAssigned();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the RectangleBorder Visibility
        /// </summary>
        public bool IsBorderVisible
        {
            get
            {
                return (bool)GetValue(IsBorderVisibleProperty);
            }

            set
            {
                SetValue(IsBorderVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the wells are shown
        /// </summary>
        public bool IsWellControl
        {
            get
            {
                return (bool)GetValue(IsWellControlProperty);
            }

            set
            {
                this.SetValue(IsWellControlProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the HeaderSpacingLeft to set the position of the header rows
        /// </summary>
        public int HeaderSpacingLeft
        {
            get
            {
                return (int)GetValue(HeaderSpacingLeftProperty);
            }

            set
            {
                base.SetValue(HeaderSpacingLeftProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the HeaderSpacingTop to set the position of the header Column
        /// </summary>
        public int HeaderSpacingTop
        {
            get
            {
                return (int)GetValue(HeaderSpacingTopProperty);
            }

            set
            {
                base.SetValue(HeaderSpacingTopProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the size of the WellSelection
        /// </summary>
        public int RectWellSelectionSize
        {
            get
            {
                return (int)GetValue(RectWellSelectionSizeProperty);
            }

            set
            {
                base.SetValue(RectWellSelectionSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the RowShapes property to specify the number of rows
        /// </summary>
        public int RowShapes
        {
            get
            {
                return (int)GetValue(RowShapesProperty);
            }

            // Stores the row count and rebuilds; a change through SetValue or binding also reaches
            // this setter through CallbackRowshapes.
            set
            {
                SetValue(RowShapesProperty, value);
                CreateGrid();
            }
        }

        /// <summary>
        /// Gets or sets the ColShapes
        /// </summary>
        public int ColShapes
        {
            get
            {
                return (int)GetValue(ColShapesProperty);
            }

            // Stores the column count and rebuilds; changes through SetValue or binding also
            // arrive here through CallbackColshapes.
            set
            {
                SetValue(ColShapesProperty, value);
                CreateGrid();
            }
        }

        /// <summary>
        /// Gets or sets DiameterEachShape
        /// </summary>
        public int DiameterEachShape
        {
            get
            {
                return (int)GetValue(DiameterEachShapeProperty);
            }

            // Only stored; existing wells keep their size until CreateGrid builds new ones.
            set
            {
                base.SetValue(DiameterEachShapeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets row spacing.
        /// </summary>
        public int RowSpacing
        {
            get
            {
                return (int)GetValue(RowSpacingProperty);
            }

            set
            {
                base.SetValue(RowSpacingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets column spacing.
        /// </summary>
        public int ColSpacing
        {
            get
            {
                return (int)this.GetValue(ColSpacingProperty);
            }

            set
            {
                this.SetValue(ColSpacingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets rectangle width.
        /// </summary>
        public double RectangleWidth
        {
            get
            {
                return (double)GetValue(RectangleWidthProperty);
            }

            set
            {
                base.SetValue(RectangleWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets rectangle height.
        /// </summary>
        public double RectangleHeight
        {
            get
            {
                return (double)GetValue(RectangleHeightProperty);
            }

            set
            {
                base.SetValue(RectangleHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets DefaultWellType
        /// </summary>
        public PlateControl.OrderType DefaultWellType
        {
            get { return (PlateControl.OrderType)this.GetValue(DefaultWellTypeProperty); }
            set
            {
                // Only a changed value is stored; it becomes each well's Legend the next time
                // CreateRectangles builds the wells.
                if (DefaultWellType != value)
                {
                    this.SetValue(DefaultWellTypeProperty, value);
                }
            }
        }

        #region Orginal

        private WellPositionControl FirstSelectedPosition
        {
            get
            {
                return this.firstSelectedPosition;
            }

            set
            {
                this.firstSelectedPosition = value;
            }
        }

        private WellPositionControl LastSelectedPosition
        {
            get
            {
                return this.lastSelectedPosition;
            }

            set
            {
                this.lastSelectedPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets two dimention array of wells in plate
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "NM: Plate control code was done on the basis of row and column and searching and assignment of well and array was used for easy searching and assignment of well.")]
        public virtual WellPositionControl[][] Children
        {
            // Setting this replaces the array that UnSubscribeEvent walks; the other members use
            // the field, and CreateRectangles replaces it on every rebuild.
            get { return this.children; }
            set { this.children = value; }
        }

        /// <summary>
        /// Gets or sets one dimention array of wells in plate
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "NM: Plate control code was done on the basis of row and column and searching and assignment of well and array was used for easy searching and assignment of well.")]
        public Label[] ChildrenOrigin
        {
            // CreateRectangles replaces this array on every rebuild.
            get { return this.childrenOrigin; }
            set { this.childrenOrigin = value; }
        }

        #endregion

        public PlateControl.OrderType PositionContainmentType
        {
            get { return (PlateControl.OrderType)GetValue(PositionContainmentTypeProperty); }
            set { SetValue(PositionContainmentTypeProperty, value); }
        }
        #endregion

        /// <summary>
        /// Unsubcribes or subcribe the mouse events
        /// </summary>
        /// <param name="flag">True if unsubscribing False if subscribing</param>
        private void UnSubscribeEvent(bool flag)
        {
            // Before the first CreateRectangles there are no wells to wire.
            if (Children == null)
            {
                return;
            }
            else
            {
                // Walks RowShapes by ColShapes using the current property values, so the array
                // must have at least that shape.
                for (int i = 0; i < RowShapes; i++)
                {
                    for (int j = 0; j < ColShapes; j++)
                    {
                        WellPositionControl wellPositionControl = Children[i][j];
                        if (wellPositionControl != null)
                        {
                            if (flag)
                            {
                                wellPositionControl.MouseDown -= new MouseButtonEventHandler(WP_MouseDown);
                                wellPositionControl.MouseUp -= new MouseButtonEventHandler(WP_MouseUp);
                                wellPositionControl.MouseMove -= new MouseEventHandler(WP_MouseMove);
                            }
                            else
                            {
                                wellPositionControl.MouseDown += new MouseButtonEventHandler(WP_MouseDown);
                                wellPositionControl.MouseUp += new MouseButtonEventHandler(WP_MouseUp);
                                wellPositionControl.MouseMove += new MouseEventHandler(WP_MouseMove);
                            }
                        }
                    }
                }
            }
        }

        private void CreateGrid()
        {
            // GetTemplateChild returns null until a template holding the canvas part is applied,
            // so before OnApplyTemplate the method does nothing.
            canvas = (Canvas)GetTemplateChild(PART_CANVAS);
            if (canvas != null)
            {
                canvasWidth = DiameterEachShape + LeftMargin;
                borderHeight = DiameterEachShape + LeftMargin;

                // With the defaults: 12 * 17 + 12 * 5 + 10 + 27 + 20 = 321 pixels wide.
                this.RectangleWidth = ((this.ColShapes * this.DiameterEachShape) + (this.ColShapes * this.ColSpacing) + this.HeaderSpacingLeft + canvasWidth + this.headerCellWidth);
                // With the defaults: 8 * 17 + 8 * 5 + 5 + 27 = 208 pixels high.
                this.RectangleHeight = (this.RowShapes * this.DiameterEachShape + this.RowShapes * this.RowSpacing + this.HeaderSpacingTop + borderHeight);
                if (IsShowFooter)
                {
                    // Room for the footer row: 208 + 17 + 5 = 230 with the defaults.
                    this.RectangleHeight = this.RectangleHeight + DiameterEachShape + RowSpacing;
                }
                this.canvas.Width = this.RectangleWidth;
                this.canvas.Height = this.RectangleHeight;

                // The border is sized to match the canvas and given the same margin, so it
                // outlines exactly the plate area.
                if (this.IsBorderVisible)
                {
                    Border border = (Border)this.GetTemplateChild(PART_CANVAS_BORDER);

                    border.Width = this.RectangleWidth;
                    border.Height = this.RectangleHeight;
                    border.Margin = this.canvas.Margin;
                    border.BorderBrush = new SolidColorBrush(Colors.Red);
                }

                // The new grid is built before the canvas is cleared; the old grid, its wells and
                // their handlers are dropped together.
                var grid = CreateRectangles();
                canvas.Children.Clear();
                canvas.Children.Add(grid);
            }
        }

        /// <summary>
        /// Header labels carry their Grid column, so a column header selects that column's wells
        /// only; a row header sits in column 0 and no well has PositionX 0, so clicking one just
        /// clears the selection.
        /// </summary>
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var label = sender as Label;
            this.ResetSelection();
            var col = Grid.GetColumn(label);
            SetColumnSelection(col);
        }

        /// <summary>
        /// Clears IsSelected on every well; children must already be built.
        /// </summary>
        private void ResetSelection()
        {
            foreach (var child in children)
            {
                foreach (var pos in child)
                {
                    pos.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Adds every well whose PositionX equals col and never deselects, so callers clear first
        /// when the selection is to be replaced.
        /// </summary>
        private void SetColumnSelection(int col)
        {
            foreach (var child in children)
            {
                foreach (var pos in child)
                {
                    if (pos.WellPosition.PositionX == col)
                    {
                        pos.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors IsAssigned onto the well last pressed or moved over; the caller makes sure that
        /// well is not null.
        /// </summary>
        private void SetAssigned()
        {
            if (this.IsAssigned)
            {
                this.LastSelectedPosition.IsInputAssigned = true;
            }
            else
            {
                this.LastSelectedPosition.IsInputAssigned = false;
            }
        }

        /// <summary>
        /// Creates rectangle plate
        /// </summary>
        /// <returns>Grid holding the headers, wells and footer</returns>
        private Grid CreateRectangles()
        {
            // A fresh jagged array sized from the current counts, one inner array per row.
            this.children = new WellPositionControl[RowShapes][];
            for (int idx = 0; idx < RowShapes; idx++)
            {
                this.children[idx] = new WellPositionControl[ColShapes];
            }

            this.childrenOrigin = new Label[ColShapes];

            // Row labels are this value plus the row number as a character code, so row 1 shows
            // 'A' and row 2 shows 'B'.
            int intVal = 64;

            Grid grid = new Grid();

            // Without wells the plate is shown as a lined grid, and the labels below get borders.
            if (!IsWellControl)
            {
                grid.ShowGridLines = true;
            }

            // Column 0 holds the row letters and columns 1..ColShapes hold wells, so ColShapes + 1
            // columns are defined.
            for (int plateColumns = 0; plateColumns <= ColShapes; plateColumns++)
            {
                startCellNumber = 0;
                if (plateColumns == 0)
                {
                    startCellNumber = this.headerCellWidth;
                }

                // With the defaults, column 0 is 17 + 5 + 20 = 42 pixels wide and every other
                // column is 22.
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(this.DiameterEachShape + this.ColSpacing + startCellNumber) });

                headerColumn1 = new Label();
                // Header text is the column number itself, 1..ColShapes for the labels that are
                // added.
                string columnHeader = plateColumns.ToString(CultureInfo.CurrentCulture);
                headerColumn1.Content = columnHeader;
                headerColumn1.FontFamily = new FontFamily("Verdana");
                headerColumn1.FontWeight = FontWeights.Bold;
                headerColumn1.FontSize = 10;
                headerColumn1.HorizontalContentAlignment = HorizontalAlignment.Center;
                headerColumn1.VerticalContentAlignment = VerticalAlignment.Center;
                headerColumn1.HorizontalAlignment = HorizontalAlignment.Left;
                headerColumn1.SetValue(Grid.RowProperty, 0);
                headerColumn1.SetValue(Grid.ColumnProperty, plateColumns);
                headerColumn1.Width = (this.DiameterEachShape + this.ColSpacing + startCellNumber);
                // Negative padding lets the number use the full cell width.
                headerColumn1.Padding = new Thickness(-5);
                // Clicking a column header selects that whole column through Label_MouseDown.
                headerColumn1.MouseDown += new MouseButtonEventHandler(this.Label_MouseDown);

                if (!this.IsWellControl)
                {
                    headerColumn1.BorderThickness = new Thickness(1);
                    headerColumn1.BorderBrush = new SolidColorBrush(Colors.Black);
                    headerColumn1.UseLayoutRounding = true;
                }

                // The bottom margin separates the header row from the first row of wells.
                headerColumn1.Margin = new Thickness(0, 0, 0, this.HeaderSpacingTop);
                // The label for column 0 is built but not added, which leaves the top-left cell
                // empty.
                if (!(plateColumns == 0))
                {
                    grid.Children.Add(headerColumn1);
                }
            }

            // Row 0 holds the column numbers and rows 1..RowShapes hold wells, so RowShapes + 1
            // rows are defined.
            for (int plateRows = 0; plateRows <= RowShapes; plateRows++)
            {
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(this.DiameterEachShape + this.RowSpacing) });

                int rowCharacter = intVal + plateRows;
                headerRow1 = new Label();
                headerRow1.Content = (Char)rowCharacter;
                headerRow1.FontFamily = new FontFamily("Verdana");
                headerRow1.FontWeight = FontWeights.Bold;
                headerRow1.FontSize = 10;
                headerRow1.HorizontalContentAlignment = HorizontalAlignment.Right;
                headerRow1.VerticalContentAlignment = VerticalAlignment.Center;
                headerRow1.VerticalAlignment = VerticalAlignment.Top;
                headerRow1.SetValue(Grid.RowProperty, plateRows);
                headerRow1.SetValue(Grid.ColumnProperty, 0);
                headerRow1.Height = (this.DiameterEachShape + this.RowSpacing);
                headerRow1.Padding = new Thickness(0);
                headerRow1.MouseDown += new MouseButtonEventHandler(this.Label_MouseDown);

                if (!this.IsWellControl)
                {
                    headerRow1.BorderThickness = new Thickness(1);
                    headerRow1.BorderBrush = new SolidColorBrush(Colors.Black);
                    headerRow1.UseLayoutRounding = true;
                }

                // The right margin separates the row letters from the first column of wells.
                headerRow1.Margin = new Thickness(0, 0, this.HeaderSpacingLeft, 0);
                // The row-0 label is not added, so column 0 shows only the letters of real rows.
                if (!(plateRows == 0))
                {
                    grid.Children.Add(headerRow1);
                }
            }

            int m = 0;

            // Plate loop is done to create the plate columns and rows to have the rectangle well
            for (int plateRows = 1; plateRows <= RowShapes; plateRows++)
            {
                // Wells use 1-based grid rows and columns, which leaves row 0 and column 0 to the
                // headers.
                for (int plateColumns = 1; plateColumns <= ColShapes; plateColumns++)
                {
                    m++;
                    WellPositionControl wellPositionRecPositionControl = new WellPositionControl();
                    wellPositionRecPositionControl.Legend = this.DefaultWellType;
                    wellPositionRecPositionControl.IsInputPlate = this.IsWellInputPlate;
                    wellPositionRecPositionControl.VerticalAlignment = VerticalAlignment.Top;
                    wellPositionRecPositionControl.HorizontalAlignment = HorizontalAlignment.Left;
                    // Each well's drawing area matches one grid cell, diameter plus spacing.
                    wellPositionRecPositionControl.CanvasHeight = this.DiameterEachShape + this.RowSpacing;
                    wellPositionRecPositionControl.CanvasWidth = this.DiameterEachShape + this.ColSpacing;
                    wellPositionRecPositionControl.WellDiameter = this.DiameterEachShape;
                    wellPositionRecPositionControl.WellSelectionSize = RectWellSelectionSize;
                    // The Loaded handler later removes and re-adds these, so each well still ends
                    // with one set of handlers.
                    wellPositionRecPositionControl.MouseDown += new MouseButtonEventHandler(WP_MouseDown);
                    wellPositionRecPositionControl.MouseUp += new MouseButtonEventHandler(WP_MouseUp);
                    wellPositionRecPositionControl.MouseMove += new MouseEventHandler(WP_MouseMove);
                    wellPositionRecPositionControl.SetValue(Grid.RowProperty, plateRows);
                    wellPositionRecPositionControl.SetValue(Grid.ColumnProperty, plateColumns);
                    // PositionX is the column and PositionY the row; selection compares PositionX
                    // with column numbers.
                    wellPositionRecPositionControl.WellPosition = new WellPosition()
                    {
                        PositionX = plateColumns,
                        PositionY = plateRows
                    };
                    // The column goes in as positionY and the row as positionX, which is how
                    // GetWellName reads them: row 2, column 3 gives "B3".
                    wellPositionRecPositionControl.WellName = this.GetWellName(plateColumns, plateRows);
                    wellPositionRecPositionControl.WellPosition.Label = wellPositionRecPositionControl.WellName;
                    // Stored 0-based, one less than the grid row and column.
                    this.children[plateRows - 1][plateColumns - 1] = wellPositionRecPositionControl;

                    // Wells are created, stored and wired even when not shown, so children always
                    // covers the full plate.
                    if (this.IsWellControl)
                    {
                        grid.Children.Add(wellPositionRecPositionControl);
                    }
                }
            }

            // Adding label footer row in the plate control
            if (this.IsShowFooter)
            {
                // The footer row gets index RowShapes + 1, after the last row of wells.
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(this.DiameterEachShape + this.RowSpacing) });
                for (int plateColumns = 0; plateColumns < ColShapes + 1; plateColumns++)
                {
                    startCellNumber = 0;
                    if (plateColumns == 0)
                    {
                        startCellNumber = this.headerCellWidth;
                    }

                    footerRow1 = new Label();
                    string columnNumber = plateColumns.ToString(CultureInfo.CurrentCulture);
                    // Tag "COL" plus the column number, e.g. "COL3", identifies each footer label.
                    footerRow1.Tag = "COL" + columnNumber;
                    footerRow1.FontFamily = new FontFamily("Verdana");
                    footerRow1.FontWeight = FontWeights.Bold;
                    footerRow1.FontSize = 10;
                    footerRow1.HorizontalContentAlignment = HorizontalAlignment.Center;
                    footerRow1.VerticalContentAlignment = VerticalAlignment.Center;
                    footerRow1.HorizontalAlignment = HorizontalAlignment.Left;
                    footerRow1.SetValue(Grid.RowProperty, RowShapes + 1);
                    footerRow1.SetValue(Grid.ColumnProperty, plateColumns);
                    footerRow1.Width = (this.DiameterEachShape + this.ColSpacing + startCellNumber);
                    footerRow1.Padding = new Thickness(-5);
                    footerRow1.Margin = new Thickness(0, 0, 0, this.HeaderSpacingTop);
                    if (!this.IsWellControl)
                    {
                        footerRow1.BorderThickness = new Thickness(1);
                        footerRow1.BorderBrush = new SolidColorBrush(Colors.Black);
                        footerRow1.UseLayoutRounding = true;
                    }

                    // Only column 0 gets text here, labelling the footer row.
                    if (plateColumns == 0)
                    {
                        footerRow1.Content = "Col->";
                    }

                    // Footer labels for columns 1..ColShapes get no Content here; they are exposed
                    // through ChildrenOrigin at index column - 1 with a larger font and a fixed
                    // color.
                    if (columnNumber != "0")
                    {
                        this.childrenOrigin[plateColumns - 1] = footerRow1;
                        footerRow1.FontSize = 12;
                        Color c1 = (Color)ColorConverter.ConvertFromString("#1E90FF");
                        footerRow1.Foreground = new SolidColorBrush(c1);
                    }

                    grid.Children.Add(footerRow1);
                }
            }

            return grid;
        }

        /// <summary>
        /// Used to track the mouse move when the mouse moves on the well
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Mouse events</param>
        private void WP_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove is raised by the well under the pointer, so this tracks the current end of
            // a drag.
            this.LastSelectedPosition = (WellPositionControl)sender;
            if (this.mouseClicked)
            {
                this.SelectOnDrag();
            }

            // A release outside the wells raises no MouseUp on a well, so the flag is also cleared
            // on the next move with the button up.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                this.mouseClicked = false;
            }
        }

        /// <summary>
        /// Used to disable the mouse click when the the clicked mouse button is unpressed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Mouse events</param>
        public void WP_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With the flag already cleared, SelectOnDrag returns without changes, so the
            // selection left by the last move stays as it is.
            this.mouseClicked = false;
            this.SelectOnDrag();
        }

        /// <summary>
        /// Used to track the mouse down of the pressed mouse button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Mouse events</param>
        private void WP_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.mouseClicked = true;
            this.LastSelectedPosition = (WellPositionControl)sender;
            // Without Ctrl the click replaces the selection; with Ctrl it adds to it.
            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                foreach (var child in this.children)
                {
                    foreach (var pos in child)
                    {
                        pos.IsSelected = false;
                    }
                }
            }

            {
                // Shift-click selects every column between the previous anchor and this one:
                // anchor column 3 and a click in column 7 select columns 3 through 7.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (this.FirstSelectedPosition != null && this.LastSelectedPosition != null)
                    {
                        int xMin = Math.Min(this.LastSelectedPosition.WellPosition.PositionX, this.FirstSelectedPosition.WellPosition.PositionX);
                        int xMax = Math.Max(this.LastSelectedPosition.WellPosition.PositionX, this.FirstSelectedPosition.WellPosition.PositionX);
                        for (int x = xMin; x <= xMax; x++)
                        {
                            this.SetColumnSelection(x);
                        }
                    }
                }

                // The clicked column is selected with or without modifier keys.
                this.SetColumnSelection(this.LastSelectedPosition.WellPosition.PositionX);

                if (this.LastSelectedPosition != null)
                {
                    // The clicked well becomes the anchor for the next Shift-click or drag.
                    this.FirstSelectedPosition = this.LastSelectedPosition;
                }
            }
        }

        /// <summary>
        /// Creates Well name of plate by combination of row letter and column number. like A1, A2,...A12
        /// </summary>
        /// <param name="positionY">Column number of the well</param>
        /// <param name="positionX">Row number of the well, given as a letter</param>
        /// <returns>Returns the Wellname</returns>
        public string GetWellName(double positionY, double positionX)
        {
            // positionX is the row number: row 1 gives code 65, 'A'. checked makes very large
            // inputs throw OverflowException, and Convert.ToInt32 rounds a fractional double to
            // the nearest integer.
            int col = checked(65 + Convert.ToInt32(positionX) - 1);
            int row;
            int temp = checked(Convert.ToInt32(ColShapes) + 1);
            // The column number modulo ColShapes + 1; for columns 1..ColShapes it is unchanged,
            // e.g. 3 % 13 = 3 with 12 columns.
            row = Convert.ToInt32(positionY) % temp;

            // Row letter followed by the column number in invariant culture, such as "B3".
            return ((char)col) + row.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Used to select well while dragging the mouse
        /// </summary>
        public void SelectOnDrag()
        {
            // Needs an active press and both ends: dragging from column 2 to column 5 selects
            // columns 2, 3, 4 and 5, replacing the selection unless Ctrl is held.
            if (this.mouseClicked && this.LastSelectedPosition != null && this.FirstSelectedPosition != null)
            {
                if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    foreach (var child in this.children)
                    {
                        foreach (var pos in child)
                        {
                            pos.IsSelected = false;
                        }
                    }
                }

                int xMin = Math.Min(this.LastSelectedPosition.WellPosition.PositionX, this.FirstSelectedPosition.WellPosition.PositionX);
                int xMax = Math.Max(this.LastSelectedPosition.WellPosition.PositionX, this.FirstSelectedPosition.WellPosition.PositionX);
                for (int x = xMin; x <= xMax; x++)
                {
                    this.SetColumnSelection(x);
                }
            }
        }

        private static void CallbackIsWellInputPlate(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            node.IsWellInputPlate = (bool)args.NewValue;
        }

        /// <summary>
        /// Callback for colspacing updation
        /// </summary>
        /// <param name="property">Sets Column spacing</param>
        /// <param name="args">Column spacing event args</param>
        private static void CallbackColspacing(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            // The value written back equals the stored one, so no further change fires and the
            // plate is not rebuilt.
            node.ColSpacing = (int)args.NewValue;
        }

        /// <summary>
        /// Callback for rowspacing updation
        /// </summary>
        /// <param name="property">Sets row spacing</param>
        /// <param name="args">Row spacing event args</param>
        private static void CallbackRowspacing(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            // Writes the same value back; the new row spacing is used at the next CreateGrid.
            node.RowSpacing = (int)args.NewValue;
        }

        /// <summary>
        /// Callback for diameter updation
        /// </summary>
        /// <param name="property">Sets Diamter of the wells</param>
        /// <param name="args">Diamter event args</param>
        private static void CallbackDiameter(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            // Writes the same value back; the new diameter is used at the next CreateGrid.
            node.DiameterEachShape = (int)args.NewValue;
        }

        /// <summary>
        /// Callback for colshapes updation
        /// </summary>
        /// <param name="property">Sets Column Header</param>
        /// <param name="args">Column Header event args</param>
        private static void CallbackColshapes(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            // Routes the change through the ColShapes setter, which rebuilds the plate with the
            // new column count.
            node.ColShapes = (int)args.NewValue;
        }

        /// <summary>
        /// Callback for rowshapes updation
        /// </summary>
        /// <param name="property">Sets row header</param>
        /// <param name="args">Row header event args</param>
        private static void CallbackRowshapes(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            RectangleColumnControl node = (RectangleColumnControl)property;
            // Routes the change through the RowShapes setter, which rebuilds the plate with the
            // new row count.
            node.RowShapes = (int)args.NewValue;
        }
    }
}

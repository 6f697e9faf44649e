/*
 * Draws a trough adapter as TroughControl children on the templated canvas, laid out from the
 * positions and sizes in the assigned TroughAdapterTO. ApplyTroughsOnAdapter is the one rebuild
 * path. It runs when the template is applied, and when a non-null TroughAssignment passes through
 * the property setter, which the change callback also uses. Each rebuild clears the canvas and
 * moves the source data so the topmost trough sits at zero. It may then scale everything to fit
 * the smaller of CanvasWidth and CanvasHeight, adds one trough per entry with captions taken from
 * its name, and shifts all troughs so the leftmost starts at zero.
 */
#region DotNetAssemblyRef
using System.Windows.Interactivity;
using Xceed.Wpf.Toolkit;
using System;
using System.Collections.Generic; 
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;
using Unity;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using Ralsatra.ApplicationFramework.Foundation;
using System.Globalization;
using Ralsatra.ApplicationFramework.DataExchange;
using DraviTec.Common.ObjectModel;
using System.Windows.Documents;
using Ralsatra.ApplicationFramework.Internationalization;
using System.Windows.Media.Effects;
#endregion


namespace DraviTec.CoreApp.Controls.PlateControls
{
    /// <summary>
    /// Represents a trough adapter.
    /// </summary>
    [TemplatePart(Name = AdapterCanvasPartName, Type = typeof(Canvas))]
    public class TroughAdapterControl : Control
    {
        #region Constants
        private const double DefaultCanvasWidth = 100.0;
        private const double DefaultCanvasHeight = 100.0;
        /// <summary>
        /// The template must name its Canvas with this value; if no such part exists,
        /// ApplyTroughsOnAdapter draws nothing.
        /// </summary>
        private const string AdapterCanvasPartName = "PART_ADAPTER_CANVAS";
        #endregion //Constants

        #region Variables
        /// <summary>
        /// Multiplier applied to trough positions and sizes in the latest rebuild; it stays 1 when
        /// scaling is off.
        /// </summary>
        private double scaleFactor = 1;
        private Canvas adapterCanvas;
        private double maxLeft;
        private double maxTop;
        #endregion //Variables

        #region DependencyProperty
        /// <summary>Identifies the TroughAssignment dependency property</summary>
        public static readonly DependencyProperty TroughAssignmentProperty;
        /// <summary>identifies the IsScalingEnabled dependency property</summary>
        public static readonly DependencyProperty IsScalingEnabledProperty;
        /// <summary>identifies the CanvasWidth dependency property</summary> 
        public static readonly DependencyProperty CanvasWidthProperty;
        /// <summary>identifies the CanvasHeight dependency property</summary> 
        public static readonly DependencyProperty CanvasHeightProperty;
        #endregion

        #region Constructors

        /// <summary>
        /// Static constructor
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Required for project to have method call from static DP.")]
        static TroughAdapterControl()
        {
            // Any change of TroughAssignment, including one made through a binding or style, runs
            // CallbackTroughAssignment and so reaches the rebuild.
            TroughAssignmentProperty = DependencyProperty.Register("TroughAssignment", typeof(TroughAdapterTO), typeof(TroughAdapterControl),
                new FrameworkPropertyMetadata(CallbackTroughAssignment));

            // Scaling is on by default, so the layout is fitted into the canvas size unless this
            // is set to false.
            IsScalingEnabledProperty = DependencyProperty.Register("IsScalingEnabled", typeof(bool), typeof(TroughAdapterControl), new FrameworkPropertyMetadata(true));

            // These sizes are only read while computing the scale factor during a rebuild; they
            // have no change callback, so changing them alone does not redraw.
            CanvasWidthProperty = DependencyProperty.Register("CanvasWidth", typeof(double), typeof(TroughAdapterControl), new FrameworkPropertyMetadata(100.0));
            CanvasHeightProperty = DependencyProperty.Register("CanvasHeight", typeof(double), typeof(TroughAdapterControl), new FrameworkPropertyMetadata(100.0));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TroughAdapterControl), new FrameworkPropertyMetadata(typeof(TroughAdapterControl)));
        }
        #endregion //Constructors

        #region Methods

        /// <summary>
        /// On Apply Template() method of the class override.
        /// </summary> 
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The canvas part exists only after the template is applied, so an assignment set
            // before this point is drawn here.
            ApplyTroughsOnAdapter();
        }

       

        #region Properties

        /// <summary>
        /// Gets or sets the Height
        /// </summary>
        public double CanvasHeight
        {
            get { return (double)GetValue(CanvasHeightProperty); }
            set { SetValue(CanvasHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Width
        /// </summary>        
        public double CanvasWidth
        {
            get { return (double)GetValue(CanvasWidthProperty); }
            set { SetValue(CanvasWidthProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the IsScalingEnabled value
        /// </summary>        
        public bool IsScalingEnabled
        {
            get { return (bool)GetValue(IsScalingEnabledProperty); }
            set { SetValue(IsScalingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the TroughAssignment
        /// </summary>        
        public TroughAdapterTO TroughAssignment
        {
            get { return (TroughAdapterTO)GetValue(TroughAssignmentProperty); }
            set
            {
                SetValue(TroughAssignmentProperty, value);

                // A null assignment does not rebuild, so the previous troughs stay on the canvas.
                if (TroughAssignment != null)
                {
                    ApplyTroughsOnAdapter();
                }
            }
        }

        #endregion //Properties

        /// <summary>
        /// Apply troughs on to the adapter.
        /// </summary>
        public void ApplyTroughsOnAdapter()
        {
            base.OnApplyTemplate();

            // Fetched on every rebuild rather than cached once, so it is null until the template
            // has been applied.
            adapterCanvas = (Canvas)GetTemplateChild(AdapterCanvasPartName);

            if (
                adapterCanvas != null
                )
            {
                // Cleared first so that troughs from an earlier assignment never remain alongside
                // new ones.
                adapterCanvas.Children.Clear();


                if (TroughAssignment != null &&
                    TroughAssignment.TroughAdapterSummaryTO.Count > 0)
                {
                    // Reset so that, with scaling disabled, positions and sizes are used at their
                    // raw values.
                    scaleFactor = 1;
                    // Must run before CalculateScaleFactor, so the vertical extent is measured
                    // from the topmost trough rather than from zero.
                    RemoveExtraSpaceAtTop();

                    if (IsScalingEnabled)
                    {
                        scaleFactor = CalculateScaleFactor();
                    }

                    maxLeft = 0;
                    maxTop = 0;
                    for (int i = 0;i < TroughAssignment.TroughAdapterSummaryTO.Count;i++)
                    {
                        TroughControlTO troughInfo = TroughAssignment.TroughAdapterSummaryTO[i];						  
                        double left = troughInfo.TroughPosition.PosX * scaleFactor;
                        double top = troughInfo.TroughPosition.PosY * scaleFactor;

                        // Each size is scaled and then reduced by 10 to match the
                        // SelectionPadding, e.g. width 50 at scale 0.9 gives 45 - 10 = 35.
                        TroughControl trough = new TroughControl()
                        {
                            TroughHeight = troughInfo.TroughHeight * scaleFactor - 10,
                            TroughWidth = troughInfo.TroughWidth * scaleFactor - 10,
                            Margin = new Thickness()
                            {
                                Left = left,
                                Top = top
                            },
                            IsShowToolTip=troughInfo.IsShowToolTip,
                            TroughToolTip=troughInfo.TroughName,
                            IsReadOnlyTrough=troughInfo.IsReadOnly, 
							TroughBackgroundColor = troughInfo.TroughBackgroundColor,
                            SelectionPadding = 10
                            ,
                            Legend = troughInfo.Legend,
                            IsExtended = troughInfo.IsExtended
                        };

                        // maxLeft and maxTop are reset before the loop and keep the largest right
                        // and bottom edges of the troughs in the current assignment.
                        maxLeft = left + trough.TroughWidth > maxLeft ? left + trough.TroughWidth : maxLeft;
                        maxTop = top + trough.TroughHeight > maxTop ? top + trough.TroughHeight : maxTop;

                        // Captions are set before the trough is added, so SetCaptionToTrough
                        // compares only against troughs added earlier.
                        SetCaptionToTrough(trough);
                        adapterCanvas.Children.Add(trough);
                    }
                    double minLeft = 0.0;
                    {
                        // The canvas holds at least one trough here, because the assignment had a
                        // non-empty list.
                        minLeft = ((TroughControl)adapterCanvas.Children[0]).Margin.Left;
                        foreach (TroughControl existingTrough in adapterCanvas.Children)
                        {
                            if (minLeft >= existingTrough.Margin.Left)
                            {
                                minLeft = existingTrough.Margin.Left;
                            }
                        }

                        if (IsScalingEnabled)
                        {
                            // For example, maxLeft 110 and minLeft 20 give a width
                            // of 110 + 10 - 20 = 100. The +10 adds back the padding removed
                            // from the trough size.
                            adapterCanvas.Width =  maxLeft + 10 - minLeft;
                            // Height needs no minimum offset because RemoveExtraSpaceAtTop already
                            // placed the topmost trough at zero.
                            adapterCanvas.Height = maxTop + 10;
                        }

                        // Moves every trough left by minLeft so the leftmost trough starts at the
                        // canvas edge, matching the width computed above.
                        foreach (TroughControl shiftedTrough in adapterCanvas.Children)
                        {
                            shiftedTrough.Margin = new Thickness()
                            {
                                Left = shiftedTrough.Margin.Left - minLeft,
                                Top = shiftedTrough.Margin.Top
                            };
                        }
                    }
                }
            }
        }

        private void SetCaptionToTrough(TroughControl trough)
        {
            String caption = trough.TroughToolTip.ToString().Trim();
            // Extended troughs need an integer name; for any other name the method sets no caption
            // at all.
            if (trough.IsExtended)
            {
                int number;
                if (Int32.TryParse(caption, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    trough.LeftCaption = caption;
                    // For example, caption "3" gives LeftCaption "3" and TopCaption "4".
                    trough.TopCaption = (Convert.ToString(number + 1, CultureInfo.InvariantCulture));
                    return;
                }
            }
            else
            {
                // Two-character names are split into a row letter and a column part, e.g. "A1"
                // gives "A" and "1".
                if (caption.Length == 2)
                {
                    String leftPart = caption.Substring(0, 1);
                    String topPart = caption.Substring(1, 1);
                    var isLeftCaptionUsed = false;
                    // The left caption is shown only on the first trough of a row, so later
                    // troughs with the same leading character get none.
                    foreach (var child in adapterCanvas.Children)
                    {
                        Type childType = child.GetType();
                        if (childType == typeof(TroughControl))
                        {
                            TroughControl existingTrough = (TroughControl)child;
                            if (existingTrough.LeftCaption == leftPart)
                            {
                                isLeftCaptionUsed = true;
                                break;
                            }
                        }
                    }

                    if (!isLeftCaptionUsed)
                    {
                        trough.LeftCaption = leftPart;
                    }
                    // Only names starting with "P" receive a top caption in this branch; other
                    // two-character names show just the left caption.
                    if (leftPart == "P")
                    {
                        trough.TopCaption = topPart;
                        return;
                    }
                }
                else
                {
                    // Names of any other length are shown whole as the top caption.
                    trough.TopCaption = caption;
                }
            }
        }
        /// <summary>
        /// Removes extra space at top usign min PosY across all troguhs and subtracting all PosY with it.
        /// </summary>
        private void RemoveExtraSpaceAtTop()
        {
            List<TroughControlTO> troughs;
            troughs = TroughAssignment.TroughAdapterSummaryTO;
            double minPosY;
            // Min needs a non-empty list, which ApplyTroughsOnAdapter ensures before calling.
            minPosY = troughs.Select(m => m.TroughPosition.PosY).Min();
            foreach (TroughControlTO troughInfo in TroughAssignment.TroughAdapterSummaryTO)
            {
                // This alters the assigned data objects themselves, so a later rebuild finds the
                // minimum already at zero and subtracts nothing.
                troughInfo.TroughPosition.PosY = troughInfo.TroughPosition.PosY - minPosY;
            }
        }
        /// <summary>
        /// Calculates the scale factor for the trough adapter design.
        /// </summary>
        private double CalculateScaleFactor()
        {
            double availableSize, maxYHeight;
            double maxXValue, maxYValue;
            double maxXWidth;
            {
                maxXValue = TroughAssignment.TroughAdapterSummaryTO.Select(m => m.TroughPosition.PosX).Max();
                maxYValue = TroughAssignment.TroughAdapterSummaryTO.Select(m => m.TroughPosition.PosY).Max();
                // The width is that of the widest trough among those sharing the largest PosX,
                // giving the right edge of the layout.
                maxXWidth = TroughAssignment.TroughAdapterSummaryTO.Where(m => m.TroughPosition.PosX == maxXValue).Select(m => m.TroughWidth).Max();
                maxYHeight = TroughAssignment.TroughAdapterSummaryTO.Where(m => m.TroughPosition.PosY == maxYValue).Select(m => m.TroughHeight).Max();
                maxXValue = maxXValue + maxXWidth;
            }
            maxYValue = maxYValue + maxYHeight;
            // The smaller canvas dimension is used so the layout fits both ways.
            availableSize = CanvasWidth <= CanvasHeight ? CanvasWidth : CanvasHeight;
            double largestExtent = 0;
            largestExtent =
                maxXValue >= maxYValue ? maxXValue : maxYValue;

            // For example, canvas 100 by 80, right edge 60 + 20 = 80 and bottom edge 30 + 40 = 70
            // give 80 / 80 = 1, then 0.9 after the margin factor.
            scaleFactor = availableSize / largestExtent;
            // Keeps the drawn layout at 90% of the available size.
            scaleFactor = scaleFactor * 0.9;

            return scaleFactor;
        }
        /// <summary>
        /// call back method when the DP TroughAssignment changed
        /// </summary>
        private static void CallbackTroughAssignment(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TroughAdapterControl tmp = (TroughAdapterControl)property;

            // Assigning through the CLR setter runs the rebuild; the value is already in place, so
            // WPF sees no change and does not call back again.
            tmp.TroughAssignment = (TroughAdapterTO)args.NewValue;
        }
        #endregion //Methods

    }

}

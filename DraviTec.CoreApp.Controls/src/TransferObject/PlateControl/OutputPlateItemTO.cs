namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    using System;

    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

    using Common.ObjectModel.Worktable;

    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// To transfer the Liquid for the output wells in the Template Designer
    /// </summary>
    [Serializable]
    public class OutputPlateItemTO : Liquid
    {
        /// <summary>
        /// name of the Liquid
        /// </summary>
        private string name;

        /// <summary>
        /// Order Type of the content
        /// </summary>
        private OrderType orderType;

        /// <summary>
        /// Position of the Output Well
        /// </summary>
        private Position position;

        /// <summary>
        /// Output Plate Target to track the matching of which Liquid came from
        /// which tube to fill the Output Well
        /// </summary>
        private IRalsatraObservableList<OutputPlateTargetTO> outputPlateTargets;

        /// <summary>
        /// concentration unit
        /// </summary>
        private string concentrationUnit;

        /// <summary>
        /// Identifier to track the Worktable.Liquid used in LiquidTubeTO
        /// </summary>
        private Guid identifier;

        ///<summary>
        /// initializes an instance of Output Plate Item
        ///</summary>
        public OutputPlateItemTO()
        {
            // Only the targets list is created here. The auto-properties keep their default values
            // and, unlike the properties below, raise no change notification when set.
            this.outputPlateTargets = new RalsatraObservableList<OutputPlateTargetTO>();
        }

        /// <summary>
        /// Gets or sets the column of the input sample the well is filled from; null while unassigned.
        /// </summary>
        public int? OriginColumn { get; set; }

        /// <summary>
        /// Gets or sets whether the item is a non-recursive target sample, which the reaction list is not rebuilt from.
        /// </summary>
        public bool IsNonRecursiveTargetSample { get; set; }

        /// <summary>
        /// Gets or sets the column the well ends up in.
        /// </summary>
        public int FinalColumn { get; set; }

        /// <summary>
        /// Gets or sets the row the well ends up in.
        /// </summary>
        public string FinalRow { get; set; }

        /// <summary>
        /// Gets or sets the description of the sample the well holds.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Identifier
        {
            get
            {
                return this.identifier;
            }

            set
            {
                // A different identifier raises a change notification named ColorString. No
                // notification is raised under the name Identifier.
                if (this.identifier != value)
                {
                    this.identifier = value;
                    this.OnPropertyChanged("ColorString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the concentration unit.
        /// </summary>
        /// <value>The concentration unit.</value>
        public string ConcentrationUnit
        {
            get
            {
                return this.concentrationUnit;
            }

            set
            {
                // The comparison is ordinal and case-sensitive, so changing "ng" to "NG" counts as
                // a new unit and raises a notification.
                if (this.concentrationUnit != value)
                {
                    this.concentrationUnit = value;
                    this.OnPropertyChanged("ConcentrationUnit");
                }
            }
        }

        /// <summary>
        /// Gets the output plate targets.
        /// </summary>
        /// <value>The output plate targets.</value>
        public IRalsatraObservableList<OutputPlateTargetTO> OutputPlateTargets
        {
            get
            {
                // The list is created in the constructor and never replaced, so callers change its
                // contents in place.
                return this.outputPlateTargets;
            }
        }

        /// <summary>
        /// Gets or sets the well position.
        /// </summary>
        /// <value>The well position.</value>
        public Position WellPosition
        {
            get
            {
                return this.position;
            }

            set
            {
                // Assigning the current position again returns early without a notification.
                if (this.position == value)
                {
                    return;
                }

                this.position = value;
                this.OnPropertyChanged("WellPosition");
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name == value)
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the type of the order.
        /// </summary>
        /// <value>The type of the order.</value>
        public OrderType OrderType
        {
            get
            {
                return this.orderType;
            }

            set
            {
                if (this.orderType == value)
                {
                    return;
                }

                this.orderType = value;
                this.OnPropertyChanged("OrderType");
            }
        }
    }
}

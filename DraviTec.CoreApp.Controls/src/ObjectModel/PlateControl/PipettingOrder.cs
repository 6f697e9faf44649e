namespace DraviTec.CoreApp.Controls.ObjectModel.PlateControl
{
    #region Using

    using System;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Common.ObjectModel.Worktable;
    using DraviTec.QGAppPlugins.GeneExp.TransferObjects;

    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;

    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    using DraviTec.CoreApp.Controls.Resources;

    #endregion Using

    /// <summary>
    /// Serializable set of concentrated-solution order types to be pipetted together, plus the
    /// plate and pattern they apply to. Validation runs through CheckValidation, which is found via
    /// HasSelfValidation.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class PipettingOrder : ObjectModelBase
    {
        private Regex leadingTrailing;

        private IRalsatraObservableList<Position> nonCompatibleTubePositions;

        ///<summary>
        ///Order Types of the Concentrated Solutions from which the stuff need to pipette together to form the Working Solution
        ///</summary>
        private IRalsatraObservableList<OrderType> orderTypes;

        ///<summary>
        ///Order Type with the DNA/RNA position
        ///</summary>
        private IRalsatraObservableList<OrderTypeWithPosition> orderTypeWithPositions;

        /// <summary>
        /// Pipetting Order Name
        /// </summary>
        private string name;

        ///<summary>
        /// defines the pattern in which the pipetting pattern need to be done
        ///</summary>
        private PipettingPattern pipettingPattern;

        /// <summary>
        /// Current Selected Order is Edited or it's a New order created
        /// </summary>
        private bool isEdited = false;

        /// <summary>
        /// For View Model to load the required pipetting order details
        /// </summary>
        private bool isPipettingOrderExists;

        /// <summary>
        /// Current Tube TO
        /// </summary>
        private PlateTubeListTO currentPlateTubeTO;

        /// <summary>
        /// Plate
        /// </summary>
        private Plate plate;

        /// <summary>
        /// Current Tube TO
        /// </summary>
        public PlateTubeListTO CurrentPlateTubeTO
        {
            get
            {
                return currentPlateTubeTO;
            }
            set
            {
                // Assigning the same reference again returns early and raises no change
                // notification.
                if (this.currentPlateTubeTO == value)
                {
                    return;
                }

                this.currentPlateTubeTO = value;
                this.OnPropertyChanged("CurrentTubeTO");
            }
        }

        ///<summary>
        ///Order Types of the Concentrated Solutions from which the stuff need to pipette together to form the Working Solution
        ///</summary>
        public IRalsatraObservableList<OrderType> OrderTypes
        {
            get { return this.orderTypes; }
        }

        ///<summary>
        /// Positions of the tubes that are not compatible with the tubes that has been added
        /// based on the pipetting rules.
        ///</summary>
        public IRalsatraObservableList<Position> NonCompatibleTubePositions
        {
            get { return this.nonCompatibleTubePositions; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipettingOrder"/> class.
        /// </summary>
        public PipettingOrder()
        {
            this.leadingTrailing = new Regex("^s+|s+$");
            // A new order reads as existing until a caller sets this to false.
            this.isPipettingOrderExists = true;
            // The three lists are created once here and exposed only through getters. Callers
            // change their contents but never replace them.
            this.orderTypes = new RalsatraObservableList<OrderType>();
            this.orderTypeWithPositions = new RalsatraObservableList<OrderTypeWithPosition>();
            this.nonCompatibleTubePositions = new RalsatraObservableList<Position>();
        }

        /// <summary>
        /// Order Type in the form of a String concatenating the Type of the Concentrates Solutions
        /// </summary>
        public string Order
        {
            get
            {
                // With zero or one order type the Name is returned instead of a joined list, so a
                // single-type order shows its name rather than that type.
                if (this.OrderTypes.Count > 1)
                {
                    string orderType = string.Empty;
                    foreach (OrderType type in this.OrderTypes)
                    {
                        // Each type is appended with a leading ", " separator, so the built string
                        // always starts with one.
                        orderType = orderType + ", " + type;
                    }
                    // TrimStart removes every leading comma and space, not just the exact prefix.
                    // Types A and B build ", A, B" and return "A, B". A first type whose text
                    // begins with a comma or space loses those characters too.
                    return orderType.TrimStart(", ".ToCharArray());
                }
                return name;
            }           
        }

        /// <summary>
        /// Pipetting Order Name
        /// </summary>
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
        /// For View Model to load the required pipetting order details
        /// </summary>
        public bool IsPipettingOrderExists
        {
            get
            {
                return isPipettingOrderExists;
            }
            set
            {
                if (this.isPipettingOrderExists == value)
                {
                    return;
                }

                // Unlike the other setters, this one raises no property change notification.
                this.isPipettingOrderExists = value;
            }
        }

        /// <summary>
        /// Current Selected Order is Edited or it's a New order created
        /// </summary>
        public bool IsEdited
        {
            get
            {
                return this.isEdited;
            }

            set
            {
                if (this.isEdited == value)
                {
                    return;
                }

              this.isEdited = value;
              this.OnPropertyChanged("IsEdited");
            }
        }

        ///<summary>
        /// Order Type with the DNA/RNA position
        ///</summary>
        public IRalsatraObservableList<OrderTypeWithPosition> OrderTypeWithPositions
        {
            get { return this.orderTypeWithPositions; }
        }

        ///<summary>
        /// defines the pattern in which the pipetting pattern need to be done
        ///</summary>
        public PipettingPattern PipettingPattern
        {
            get
            {
                return this.pipettingPattern;
            }

            set
            {
                if (this.pipettingPattern == value)
                {
                    return;
                }

                this.pipettingPattern = value;
                this.OnPropertyChanged("PipettingPattern");
            }
        }

        ///<summary>
        /// defines the plate in which the plate need to be done
        ///</summary>
        public Plate Plate
        {
            get
            {
                return this.plate;
            }

            set
            {
                if (this.plate == value)
                {
                    return;
                }

                this.plate = value;
                this.OnPropertyChanged("Plate");
            }
        }

        /// <summary>
        /// Self validation method
        /// </summary>
        /// <param name="results">Validation results</param>
        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
            // Every check is skipped while ad hoc features are enabled, so such orders pass with
            // no plate and any name.
            if (!QuickSwitchAccess.EnableAdhocFeatures)
            {
                // Each failed rule adds its own result keyed to the property name, so one name can
                // collect several results in one pass.
                if (this.Plate == null)
                {
                    RalsatraMessageBase message = new RalsatraMessage(ErrorMessages.MessageKeys.OutputPlateType_Empty);
                    ValidationResult result = new ValidationResult(message, this, PropertyHelper.GetPropertyName<PipettingOrder>(x => x.Plate), string.Empty, null);
                    results.AddResult(result);
                }

                if (string.IsNullOrEmpty(this.Name))
                {
                    RalsatraMessageBase message = new RalsatraMessage(ErrorMessages.MessageKeys.PipettingOrder_Name_Empty);
                    ValidationResult result = new ValidationResult(message, this, PropertyHelper.GetPropertyName<PipettingOrder>(x => x.Name), string.Empty, null);
                    results.AddResult(result);
                }

                // A whitespace-only name is non-empty, so it gets this result instead of the
                // empty-name one.
                if (!string.IsNullOrEmpty(this.Name) && String.IsNullOrWhiteSpace(this.Name))
                {
                    RalsatraMessageBase message = new RalsatraMessage(ErrorMessages.MessageKeys.PipettingOrder_Name_Whitespaces);
                    ValidationResult result = new ValidationResult(message, this, PropertyHelper.GetPropertyName<PipettingOrder>(x => x.Name), string.Empty, null);
                    results.AddResult(result);
                }

                // This check runs independently of the other name rules, so a name such as " a#"
                // gets both this result and the blank-space one.
                if (!string.IsNullOrEmpty(this.Name) && this.HasSpecialCharacters(this.Name))
                {
                    RalsatraMessageBase message = new RalsatraMessage(ErrorMessages.MessageKeys.PipettingOrder_Name_InvalidCharacters);
                    ValidationResult result = new ValidationResult(message, this, PropertyHelper.GetPropertyName<PipettingOrder>(x => x.Name), string.Empty, null);
                    results.AddResult(result);
                }

                // Whitespace-only names are excluded here so they are not reported a second time
                // as blank-spaced.
                if (!string.IsNullOrEmpty(this.Name) && !String.IsNullOrWhiteSpace(this.Name))
                {
                    // Only a literal space at either end counts; a leading or trailing tab or line
                    // break passes. OrdinalIgnoreCase has no effect on a space.
                    if (Name.EndsWith(" ", StringComparison.OrdinalIgnoreCase) || Name.StartsWith(" ", StringComparison.OrdinalIgnoreCase))
                    {
                        RalsatraMessageBase message = new RalsatraMessage(ErrorMessages.MessageKeys.PipettingOrder_Name_BlankSpaces);
                        ValidationResult result = new ValidationResult(message, this, PropertyHelper.GetPropertyName<PipettingOrder>(x => x.Name), string.Empty, null);
                        results.AddResult(result);
                    }
                }
            }
        }

        /// <summary>
        /// Has Special Characters
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>True or False</returns>
        private bool HasSpecialCharacters(string value)
        {
            // One occurrence of any character in this set makes the name invalid. Characters
            // repeated in the set do not change the result.
            const string specialChar = @"\|<>!#$%&/#*()]=?»˜=[$½{^}_][`][]~;:@^{}À*+,/:%Þß÷,©÷Þø§™…ˆþø§¨´¯÷×Ù°øþµ¶˜¿¾¯Âœ…ˆÍçß≤≈√√∫÷œ¬ﬁ™©◊×•„¸˝¨";
            char[] specialCharacter = specialChar.ToCharArray();
            // value must not be null; the caller checks for empty first. IndexOfAny gives -1 when
            // none of the characters appear.
            int index = value.IndexOfAny(specialCharacter);
            if (index == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deep Clone method
        /// </summary>
        /// <returns>Deep Cloned object</returns>
        public new PipettingOrder DeepClone()
        {
            // Hides the base DeepClone with a typed result. The cast relies on base.Clone
            // returning an instance of this runtime type.
            return (PipettingOrder)base.Clone();
        }

        /// <summary>
        /// Deep clone without interference of disposed state of current object.
        /// </summary>
        /// <returns>The deeply cloned <see cref="PipettingOrder"/> object.</returns>
        public new PipettingOrder DeepCloneWithoutPersistenceInformation()
        {
            // The same typed cast as DeepClone, applied to the clone that leaves out persistence
            // information.
            return (PipettingOrder)base.CloneWithoutPersistenceInformation();
        }
    }
}

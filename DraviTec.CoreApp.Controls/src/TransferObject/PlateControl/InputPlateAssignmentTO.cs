/*
 * Holds the state of a plate input assignment: position and target selection, the IC options,
 * replicate counts, and the lists of target groups and samples, raising property-change
 * notifications for each. The constructor subscribes to the target-group list so that every added
 * InputPlateTargetTO is wired to a handler. When any group's IsSelected changes, that handler
 * re-raises the derived properties (SelectAllTargetCheckBox, IsICSelected, IsAssignEnabled and the
 * two Enabled flags) so bound views re-read them. IsAssignEnabled combines the position flag, the
 * group selection and the two IC flags. CheckValidation, run through self-validation, reports
 * missing or out-of-range Replicate and NoRTReplicate values.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.ObjectModel.Worktable;
using static DraviTec.CoreApp.Controls.Resources.ErrorMessages;


namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{


    /// <summary>
    /// Marked for self-validation so the validation block invokes the [SelfValidation] method
    /// CheckValidation on this object.
    /// </summary>
    [System.Serializable]
    [HasSelfValidation]
    public class InputPlateAssignmentTO : ObjectModelBase
    {
        #region CLASS-WIDE MEMBERS

        private bool isPositionSelected;
        private bool samplesContainIC;
        private bool addICToReaction;
        private bool isSamplesContainICEnabled;
        private bool isAddICToReactionEnabled;

        private int? replicate;
        private int? noRTReplicate;

        private IRalsatraObservableList<int?> replicates;
        private IRalsatraObservableList<int?> noRTReplicates;

        private IRalsatraObservableList<InputPlateTargetTO> compositeTargetTos;
        private IRalsatraObservableList<SampleTO> samples;
        /// <summary>
        /// Unlike the other lists this one is typed as the concrete RalsatraObservableList and is
        /// exposed unchanged through WorklistSampleList.
        /// </summary>
        private RalsatraObservableList<SampleTO> worksamplelist;

        private Plate plate;
        /// <summary>
        /// Defaults to false; while true, the SamplesContainIC setter keeps samplesContainIC at
        /// true whatever value is assigned.
        /// </summary>
        private bool isICinKit = false;

        #endregion CLASS-WIDE MEMBERS

        #region CONSTRUCTOR

        public InputPlateAssignmentTO()
        {
            compositeTargetTos = new RalsatraObservableList<InputPlateTargetTO>();
            replicates = new RalsatraObservableList<int?>();
            noRTReplicates = new RalsatraObservableList<int?>();
            samples = new RalsatraObservableList<SampleTO>();
            worksamplelist = new RalsatraObservableList<SampleTO>();

            // The list is still empty here, so every group that is later added gets its
            // PropertyChanged handler through the Add branch of this handler.
            compositeTargetTos.CollectionChanged += CompositeTargetTos_CollectionChanged;

        }

        #endregion CONSTRUCTOR

        #region PROPERTIES

        public bool IsIcInKit
        {
            get
            {
                return isICinKit;
            }
            set
            {
                if (isICinKit != value)
                {
                    isICinKit = value;
                    OnPropertyChanged("IsIcInKit");
                }
            }
        }

        public bool IsSamplesContainICEnabled
        {
            get
            {
                return isSamplesContainICEnabled;
            }
            set
            {
                if (isSamplesContainICEnabled != value)
                {
                    isSamplesContainICEnabled = value;
                    OnPropertyChanged("IsSamplesContainICEnabled");
                }
            }
        }

        public bool IsAddICToReactionEnabled
        {
            get
            {
                return isAddICToReactionEnabled;
            }
            set
            {
                if (isAddICToReactionEnabled != value)
                {
                    isAddICToReactionEnabled = value;
                    OnPropertyChanged("IsAddICToReactionEnabled");
                }
            }
        }

        public bool IsPositionSelected
        {
            get
            {
                return this.isPositionSelected;
            }
            set
            {
                // Unlike most setters this raises unconditionally, and it also raises
                // IsAssignEnabled because that property reads IsPositionSelected.
                this.isPositionSelected = value;
                OnPropertyChanged("IsPositionSelected");
                OnPropertyChanged("IsAssignEnabled");
            }
        }

        public bool IsICSelected
        {
            get
            {
                // True only if at least one selected group holds a target whose TargetType is IC;
                // an empty group list gives false.
                return this.CompositeTargetTos.Any(t => t.IsSelected && t.TargetList.Any(tl => tl.TargetType == TargetType.IC));
            }
        }

        public bool IsAssignEnabled
        {
            get
            {
                // Example: with a position selected and one selected group containing an IC
                // target, the result is false while SamplesContainIC and AddICToReaction are both
                // false, and true once either is set. Without a selected position, or with no
                // selected group, it is false.
                if (IsPositionSelected)
                {
                    if (this.CompositeTargetTos.Any(t => t.IsSelected))
                    {
                        if (this.CompositeTargetTos.Any(t => t.IsSelected && t.TargetList.Any(tl => tl.TargetType == TargetType.IC)))
                        {
                            if (!this.SamplesContainIC && !this.AddICToReaction)
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        public bool? SelectAllTargetCheckBox
        {
            get
            {
                // count is the number of unselected groups. Example: with 3 groups and 1
                // unselected, 0 < 1 < 3 gives false, and 0 unselected gives true. The getter never
                // returns null.
                int count = CompositeTargetTos.Where(cto => cto.IsSelected == false).Count();
                if (this.CompositeTargetTos.Count == 0 || (count > 0 && count < this.CompositeTargetTos.Count))
                {
                    return false;
                }
                else if (count == 0)
                {
                    return true;
                }

                // Reached only when every group is unselected and the list is not empty.
                return false;
            }

            set
            {
                // A null value is treated as false and deselects every group. Each group whose
                // value changes raises IsSelected, which also re-raises SelectAllTargetCheckBox
                // through InputPlateTargetTO_PropertyChanged.
                bool isSelected = value != null ? (bool)value : false;
                foreach (InputPlateTargetTO inputPlateTargetTO in this.CompositeTargetTos)
                {
                    inputPlateTargetTO.IsSelected = isSelected;
                }

                OnPropertyChanged("SelectAllTargetCheckBox");
            }
        }

        public bool SamplesContainIC
        {
            get
            {
                return this.samplesContainIC;
            }
            set
            {
                if (this.samplesContainIC != value)
                {
                    this.samplesContainIC = value;

                    // While IsIcInKit is true an assignment of false is overridden back to true,
                    // yet both notifications are still raised because the guard compared against
                    // the value before the override.
                    if(this.IsIcInKit)
                    {
                        this.samplesContainIC = true;
                    }

                    OnPropertyChanged("IsAssignEnabled");
                    OnPropertyChanged("SamplesContainIC");
                }
            }
        }

        public bool AddICToReaction
        {
            get
            {
                return this.addICToReaction;
            }
            set
            {
                if (this.addICToReaction != value)
                {
                    this.addICToReaction = value;
                    OnPropertyChanged("AddICToReaction");
                    OnPropertyChanged("IsAssignEnabled");
                }
            }
        }

        public int? Replicate
        {
            get
            {
                // Null is allowed here; CheckValidation reports it with the EnterReplicates
                // message.
                return this.replicate;
            }
            set
            {
                if (this.replicate != value)
                {
                    this.replicate = value;
                    OnPropertyChanged("Replicate");
                }
            }
        }

        public int? NoRTReplicate
        {
            get
            {
                return this.noRTReplicate;
            }
            set
            {
                if (this.noRTReplicate != value)
                {
                    this.noRTReplicate = value;
                    OnPropertyChanged("NoRTReplicate");
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Need")]
        public IRalsatraObservableList<int?> Replicates
        {
            get
            {
                return this.replicates;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Need")]
        public IRalsatraObservableList<int?> NoRTReplicates
        {
            get
            {
                return this.noRTReplicates;
            }
        }

        public IRalsatraObservableList<InputPlateTargetTO> CompositeTargetTos
        {
            get
            {
                return this.compositeTargetTos;
            }
        }

        public IRalsatraObservableList<SampleTO> Samples
        {
            get
            {
                return this.samples;
            }
        }

        public Plate Plate
        {
            get
            {
                return this.plate;
            }

            set
            {
                if (this.plate != value)
                {
                    this.plate = value;
                    OnPropertyChanged("Plate");
                }
            }
        }

        public RalsatraObservableList<SampleTO> WorklistSampleList
        {
            get
            {
                return this.worksamplelist;
            }
        }

        #endregion PROPERTIES

        #region METHODS

        private void CompositeTargetTos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (InputPlateTargetTO item in e.NewItems.Cast<InputPlateTargetTO>())
                {
                    // Only Add and Remove are handled; other actions such as Replace or Reset
                    // neither attach nor detach handlers.
                    item.PropertyChanged += new PropertyChangedEventHandler(InputPlateTargetTO_PropertyChanged);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (InputPlateTargetTO item in e.OldItems.Cast<InputPlateTargetTO>())
                {
                    // Removing through a new delegate instance works because delegates compare
                    // equal when their target and method match.
                    item.PropertyChanged -= new PropertyChangedEventHandler(InputPlateTargetTO_PropertyChanged);
                }
            }
        }

        private void InputPlateTargetTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSelected changes are forwarded; other group properties, such as
            // VolumePerReaction, are ignored here.
            if (e.PropertyName == "IsSelected")
            {
                OnPropertyChanged("SelectAllTargetCheckBox");
                OnPropertyChanged("IsICSelected");
                OnPropertyChanged("IsPositionSelected");
                OnPropertyChanged("IsAssignEnabled");
                OnPropertyChanged("IsSamplesContainICEnabled");
                OnPropertyChanged("IsAddICToReactionEnabled");
            }
        }

        

        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
            // Replicate must be at least 1. Example: Replicate 0 adds the invalid-replicates
            // result, and null adds the EnterReplicates result, so the two results never occur
            // together.
            if (this.Replicate <= 0 && this.Replicate != null)
            {
                var result = new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new RalsatraMessage(MessageKeys.PlateAssignment_InvalidReplicates_Error), this, PropertyHelper.GetPropertyName<InputPlateAssignmentTO>(p => p.Replicate), string.Empty, null);
                results.AddResult(result);
            }

            if (this.Replicate == null)
            {
                var result = new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new RalsatraMessage(MessageKeys.EnterReplicates), this, PropertyHelper.GetPropertyName<InputPlateAssignmentTO>(p => p.Replicate), string.Empty, null);
                results.AddResult(result);
            }

            // NoRTReplicate may be 0 but not negative, and null is reported with the same
            // EnterReplicates message as Replicate. Example: Replicate 0 and NoRTReplicate null
            // give two results, one for each property.
            if (this.NoRTReplicate < 0 && this.NoRTReplicate != null)
            {
                var result = new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new RalsatraMessage(MessageKeys.PlateAssignment_InvalidNoRTReplicates_Error), this, PropertyHelper.GetPropertyName<InputPlateAssignmentTO>(p => p.NoRTReplicate), string.Empty, null);
                results.AddResult(result);
            }

            if (this.NoRTReplicate == null)
            {
                var result = new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new RalsatraMessage(MessageKeys.EnterReplicates), this, PropertyHelper.GetPropertyName<InputPlateAssignmentTO>(p => p.NoRTReplicate), string.Empty, null);
                results.AddResult(result);
            }
        }

        #endregion METHODS

        public InputPlateAssignmentTO DeepClone()
        {
            // Returns the result of the base class Clone cast to this type.
            return (InputPlateAssignmentTO)this.Clone();
        }

        public InputPlateAssignmentTO DeepCloneWithoutPersistenceInformation()
        {
            // Returns the result of the base class CloneWithoutPersistenceInformation cast to this
            // type.
            return (InputPlateAssignmentTO)this.CloneWithoutPersistenceInformation();
        }
    }
}

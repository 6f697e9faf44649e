/*
 * Models one selectable group of targets on the input plate, with a premade-mix option, a volume
 * per reaction and its valid bounds. Each setter raises PropertyChanged only when the value
 * changes, and the parent InputPlateAssignmentTO listens for IsSelected to refresh its derived
 * state.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class InputPlateTargetTO : ObjectModelBase
    {
        #region CLASS-WIDE MEMBERS

        private bool isSelected;
        private bool usePremadeTargetMix;

        /// <summary>
        /// Null means no volume is set; the minimum and maximum default to 0 and are not compared
        /// with the volume anywhere in this class.
        /// </summary>
        private double? volumePerReaction;
        private double minimumValidVolumePerReaction;
        private double maximumValidVolumePerReaction;

        private IRalsatraObservableList<TargetTO> targetList;

        #endregion CLASS-WIDE MEMBERS

        #region CONSTRUCTOR

        public InputPlateTargetTO()
        {
            // Created once; the property exposes no setter, so callers change the list's contents
            // but cannot replace the list.
            targetList = new RalsatraObservableList<TargetTO>();
        }

        #endregion CONSTRUCTOR

        #region PROPERTIES

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    // Raised only on an actual change, so assigning the same value again does not
                    // make the parent re-raise its derived properties.
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public IRalsatraObservableList<TargetTO> TargetList
        {
            get
            {
                return this.targetList;
            }
        }

        public bool UsePremadeTargetMix
        {
            get
            {
                return this.usePremadeTargetMix;
            }
            set
            {
                if (this.usePremadeTargetMix != value)
                {
                    this.usePremadeTargetMix = value;
                    OnPropertyChanged("UsePremadeTargetMix");
                    // VolumePerReaction is raised as well so bindings re-read it, although its
                    // stored value is not changed here.
                    OnPropertyChanged("VolumePerReaction");
                }
            }
        }

        public double? VolumePerReaction
        {
            get
            {
                return this.volumePerReaction;
            }
            set
            {
                if (this.volumePerReaction != value)
                {
                    this.volumePerReaction = value;
                    OnPropertyChanged("VolumePerReaction");
                }
            }
        }

        public double MinimumValidVolumePerReaction
        {
            get
            {
                return this.minimumValidVolumePerReaction;
            }
            set
            {
                if (this.minimumValidVolumePerReaction != value)
                {
                    this.minimumValidVolumePerReaction = value;
                    OnPropertyChanged("MinimumValidVolumePerReaction");
                }
            }
        }

        public double MaximumValidVolumePerReaction
        {
            get
            {
                return this.maximumValidVolumePerReaction;
            }
            set
            {
                if (this.maximumValidVolumePerReaction != value)
                {
                    this.maximumValidVolumePerReaction = value;
                    OnPropertyChanged("MaximumValidVolumePerReaction");
                }
            }
        }

        #endregion PROPERTIES
    }
}

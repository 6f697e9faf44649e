/*
 * Holds one plate-or-tube entry for the gene expression plugin: an adapter id, a tube or plate id,
 * a nullable tube flag and a Plate. Each property setter stores the new value and calls
 * OnPropertyChanged with the property name only when the value differs from the current one. The
 * two clone methods cast the results of the base Clone and CloneWithoutPersistenceInformation
 * calls back to this type.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QGAppPlugins.GeneExp.TransferObjects
{
    [Serializable]
    public class PlateTubeListTO : ObjectModelBase
    {
        private string adapterId;
        private string tubePlateId;
        private bool? isTube;
        private Plate plate;

        public PlateTubeListTO()
        {
        }

        public Plate Plate
        {
            get
            {
                return plate;
            }

            set
            {
                // Assigning the Plate instance already held is caught by this check and raises no
                // notification.
                if (plate != value)
                {
                    plate = value;
                    this.OnPropertyChanged("Plate");
                }
            }
        }

        public bool? IsTube
        {
            get
            {
                return isTube;
            }

            set
            {
                // Nullable flags compare with lifted operators: going from null to false counts as
                // a change and notifies, while null to null does not.
                if (isTube != value)
                {
                    isTube = value;
                    this.OnPropertyChanged("IsTube");
                }
            }
        }

        public string TubePlateId
        {
            get
            {
                return tubePlateId;
            }

            set
            {
                if (tubePlateId != value)
                {
                    tubePlateId = value;
                    this.OnPropertyChanged("TubePlateId");
                }
            }
        }

        public string AdapterId
        {
            get
            {
                return adapterId;
            }

            set
            {
                if (adapterId != value)
                {
                    adapterId = value;
                    this.OnPropertyChanged("AdapterId");
                }
            }
        }

        public PlateTubeListTO DeepClone()
        {
            return (PlateTubeListTO)this.Clone();
        }

        public PlateTubeListTO DeepCloneWithoutPersistenceInformation()
        {
            return (PlateTubeListTO)this.CloneWithoutPersistenceInformation();
        }
    }
}

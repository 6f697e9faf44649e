/*
 * Describes one plate-control assignment: the AddIC flag, replicate counts, target list names, an
 * identifier and an ordering value. Each settable property raises a change notification only when
 * its value actually differs. IsRTControl is derived from the no-RT replicate count rather than
 * stored. The class is serializable, is marked for Enterprise Library self-validation, and
 * provides two typed clone helpers that rely on the base class.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    [Serializable]
    [HasSelfValidation]
    public class AssignmentTO : ObjectModelBase
    {
        private bool addIC;
        public bool AddIC
        {
            get
            {
                return addIC;
            }
            set
            {
                if (addIC != value)
                {
                    addIC = value;
                    this.OnPropertyChanged("AddIC");
                }
            }
        }

        private int replicateCount;
        public int ReplicateCount
        {
            get
            {
                return replicateCount;
            }
            set
            {
                if (replicateCount != value)
                {
                    replicateCount = value;
                    this.OnPropertyChanged("ReplicateCount");
                }
            }
        }

        private int noRTReplicateCount;
        public int NoRTReplicateCount
        {
            get
            {
                return noRTReplicateCount;
            }
            set
            {
                if (noRTReplicateCount != value)
                {
                    noRTReplicateCount = value;
                    this.OnPropertyChanged("NoRTReplicateCount");
                }
            }
        }

        /// <summary>
        /// Created once in the constructor and exposed without a setter, so the name list is edited
        /// in place and never replaced.
        /// </summary>
        private  IRalsatraObservableList<String>  targetListNames;
        public IRalsatraObservableList<String> TargetListNames
        {
            get 
            { 
               return  targetListNames; 
            }
        }

        private Guid identifier;
        public Guid Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                if (identifier != value)
                {
                    identifier = value;
                    this.OnPropertyChanged("Identifier");
                }
            }
        }

       private int assignmentOrder;
        public int AssignmentOrder
        {
            get
            {
                return assignmentOrder;
            }
            set
            {
                if (assignmentOrder != value)
                {
                    assignmentOrder = value;
                    this.OnPropertyChanged("AssignmentOrder");
                }
            }
        }

        /// <summary>
        /// True only when NoRTReplicateCount is positive: 0 or -1 give false, while 2 gives true.
        /// Changing that count raises a notification for "NoRTReplicateCount" only, never for this
        /// property.
        /// </summary>
        public bool IsRTControl
        {
            get
            {
                if (NoRTReplicateCount <= 0)
                {
                    return false;
                }
                return true;
            }
        }

        public AssignmentTO()
        {
            this.targetListNames = new RalsatraObservableList<String>();
        }

        /// <summary>
        /// Casts whatever base.Clone returns, so an InvalidCastException is thrown if the base copy
        /// is not an AssignmentTO. How deep the copy goes is decided by the base class.
        /// </summary>
        public AssignmentTO DeepClone()
        {
            return (AssignmentTO)base.Clone();
        }

        /// <summary>
        /// Uses the same cast as DeepClone, but starts from the base copy that leaves out
        /// persistence information.
        /// </summary>
        public AssignmentTO DeepCloneWithoutPersistenceInformation()
        {
            return (AssignmentTO)base.CloneWithoutPersistenceInformation();
        }
    }
}

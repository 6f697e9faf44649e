using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.Common.ObjectModel.Labware
{
    /// <summary>
    /// LabwareAvailability stores information about labware availability on the instrument, the instrument 
    /// and the possible sockets where labware can be placed
    /// </summary>
    [Serializable]
    [DataContract]
	public class LabwareAvailability : ObjectModelBase
	{
		/// <summary>
		/// These are the backing fields for the properties below; only some of the setters raise
		/// change notifications.
		/// </summary>
		private bool isCurrentlyAvailable;
		private string labwareId;
		private string labwareName;
		private bool isAvailable;
        /// <summary>
        /// IsEnable has no DataMember, so it is not carried across the service boundary and arrives
        /// as false.
        /// </summary>
        private bool isEnable;
        private List<DraviTec.Common.ObjectModel.Worktable.Socket> compatibleSockets;
        private List<DraviTec.Common.ObjectModel.Worktable.Adapter> compatibleAdapter;
        private bool needsAdapter;
        private double capacity;

        /// <summary>
        /// The lists are created here because their setters are private. Callers fill them in place
        /// rather than assigning new lists.
        /// </summary>
        public LabwareAvailability()
        {
            CompatibleSockets = new List<DraviTec.Common.ObjectModel.Worktable.Socket>();
            CompatibleAdapter = new List<DraviTec.Common.ObjectModel.Worktable.Adapter>();
        }

		/// <summary>
		/// Gets or sets the labware id.
		/// </summary>
		/// <value>
		/// The labware id.
		/// </value>
		[DataMember(Name = "LabwareId")]
		public string LabwareId {
			get {
				return labwareId;
			}
			set {
				// Assigning an equal value raises no notification, which avoids redundant UI
				// refreshes. Strings are compared by value here.
				if (labwareId != value) {
					labwareId = value;
					OnPropertyChanged("LabwareId");
				}
			}
		}

        /// <summary>
        /// Gets or sets the name of the labware.
        /// </summary>
        /// <value>
        /// The name of the labware.
        /// </value>
        [DataMember(Name = "LabwareName")]
		public string LabwareName {
			get {
				return labwareName;
			}
			set {
				if (labwareName != value) {
					labwareName = value;
					OnPropertyChanged("LabwareName");
				}
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether this instance is available.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is available; otherwise, <c>false</c>.
		/// </value>
		[DataMember(Name = "IsAvailable")]
		public bool IsAvailable {
			get {
				return isAvailable;
			}
			set {
				// Notification only fires on a real change, so setting the current value is
				// silent.
				if (isAvailable != value) {
					isAvailable = value;
					OnPropertyChanged("IsAvailable");
				}
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether labware is currently available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is on worktable; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "IsCurrentlyAvailable")]
		public bool IsCurrentlyAvailable {
			get {
				return isCurrentlyAvailable;
			}
			set {
				if (isCurrentlyAvailable != value) {
					isCurrentlyAvailable = value;
					OnPropertyChanged("IsCurrentlyAvailable");
				}
			}
		}
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnable {
            get {
                return isEnable;
            }
            set {
                if (isEnable != value) {
                    isEnable = value;
                    OnPropertyChanged("IsEnable");
                }
            }
        }

        /// <summary>
        /// Gets the compatible sockets.
        /// </summary>
        /// <value>
        /// The compatible sockets.
        /// </value>
        [DataMember(Name = "CompatibleSockets")]
        public List<DraviTec.Common.ObjectModel.Worktable.Socket> CompatibleSockets { get => compatibleSockets; private set => compatibleSockets = value; }

        /// <summary>
        /// Gets the compatible adapter.
        /// </summary>
        /// <value>
        /// The compatible adapter.
        /// </value>
        [DataMember(Name = "CompatibleAdapter")]
        public List<DraviTec.Common.ObjectModel.Worktable.Adapter> CompatibleAdapter { get => compatibleAdapter; private set => compatibleAdapter = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [needs adapter].
        /// </summary>
        /// <value>
        /// <c>true</c> if [needs adapter]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "NeedsAdapter")]
        public bool NeedsAdapter { get => needsAdapter; set => needsAdapter = value; }

        /// <summary>
        /// Gets or sets the capacity.
        /// </summary>
        /// <value>
        /// The capacity.
        /// </value>
        [DataMember(Name = "Capacity")]
        public double Capacity { get => capacity; set => capacity = value; }

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        public LabwareAvailability DeepClone()
        {
            // The result is only as deep as Clone makes it; the socket and adapter lists are
            // copied only if Clone copies them.
            return (LabwareAvailability)Clone();
        }
	}
}

using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.Common.ObjectModel.Inventory
{
    /// <summary>
    /// Object which uniquely identifies a position on the worktable
    /// </summary>
    [Serializable]
    [DataContract]
    public class WellIdentifier : ObjectModelBase
    {
        /// <summary>
        /// The six compared identifiers start as empty strings so that Equals and ToPositionString
        /// work on a new instance. TipRackName and AccessoryId are left null.
        /// </summary>
        public WellIdentifier()
        {
            SocketName = string.Empty;
            AdapterId = string.Empty;
            PlateId = string.Empty;
            TubeId = string.Empty;
            PositionLabel = string.Empty;
            TipRackId = string.Empty;
        }

        string socketName;
        /// <summary>
        /// Gets or sets the name of the socket.
        /// </summary>
        /// <value>The name of the socket.</value>
        [DataMember(Name = "SocketName")]
        public string SocketName { get => socketName; set => socketName = value; }

        string plateId;
        /// <summary>
        /// Gets or sets the plate id.
        /// </summary>
        /// <value>The plate id.</value>
        [DataMember(Name = "PlateId")]
        public string PlateId { get => plateId; set => plateId = value; }

        string adapterId;
        /// <summary>
        /// Gets or sets the adapter id.
        /// </summary>
        /// <value>The adapter id.</value>
        [DataMember(Name = "AdapterId")]
        public string AdapterId { get => adapterId; set => adapterId = value; }

        string tubeId;
        /// <summary>
        /// Gets or sets the tube id.
        /// </summary>
        /// <value>The tube id.</value>
        [DataMember(Name = "TubeId")]
        public string TubeId { get => tubeId; set => tubeId = value; }

        string positionLabel;
        /// <summary>
        /// Gets or sets the text representation of the well
        /// </summary>
        /// <value>The position label.</value>
        [DataMember(Name = "PositionLabel")]
        public string PositionLabel { get => positionLabel; set => positionLabel = value; }

        /// <summary>The name of the well: its <see cref="PositionLabel"/>.</summary>
        public string WellNameIdentifier { get => positionLabel; }

        string strTipRackId;
        /// <summary>
        /// Gets or sets the tip rack id.
        /// </summary>
        /// <value>The tip rack id.</value>
        [DataMember(Name = "TipRackId")]
        public string TipRackId { get => strTipRackId; set => strTipRackId = value; }

        string strTipRackName;
        /// <summary>
        /// Gets or sets the name of the tip rack.
        /// </summary>
        /// <value>The name of the tip rack.</value>
        [DataMember(Name = "TipRackName")]
        public string TipRackName { get => strTipRackName; set => strTipRackName = value; }

        string strAccessoryId;
        /// <summary>
        /// Gets or sets the id of the accessory.
        /// </summary>
        /// <value>The accessory id.</value>
        [DataMember(Name = "AccessoryId")]
        public string AccessoryId { get => strAccessoryId; set => strAccessoryId = value; }

        /// <summary>
        /// Gets or sets the index of the segment of the adapter that holds the well.
        /// </summary>
        [DataMember(Name = "SegmentId")]
        public int SegmentId { get; set; }

        /// <summary>
        /// To the position string.
        /// </summary>
        public string ToPositionString()
        {
            // Uses only socket and label, so wells on different plates in the same socket give the
            // same text, for example "(S1,A1)".
            return "(" + SocketName + "," + PositionLabel + ")";
        }

        /// <summary>
        /// The cast assumes Clone returns a WellIdentifier; with base Object.Equals semantics
        /// replaced, clones compare equal when the six compared fields match.
        /// </summary>
        public WellIdentifier DeepClone()
        {
            return (WellIdentifier)Clone();
        }

        public WellIdentifier DeepCloneWithoutPersistenceInformation()
        {
            return (WellIdentifier)CloneWithoutPersistenceInformation();
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The exact type comparison means a subclass instance never equals a base instance,
            // even with identical fields.
            if (obj == null || GetType() != obj.GetType())
                return false;

            var other = (WellIdentifier)obj;

            // String != is an ordinal, case-sensitive value comparison, and null differs from
            // empty, so a deserialized null does not match a constructed empty string.
            if (SocketName != other.SocketName) return false;

            if (PlateId != other.PlateId) return false;

            if (PositionLabel != other.PositionLabel) return false;

            if (TipRackId != other.TipRackId) return false;

            if (TubeId != other.TubeId) return false;

            if (AdapterId != other.AdapterId) return false;

            // TipRackName and AccessoryId play no part in equality.
            return true;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the lengths of SocketName and PlateId. Both are also compared in
            // Equals, so equal objects always hash alike. Example: "S1" and "P10" give 2 + 3 = 5,
            // and a null or empty value contributes 0.
            int hashcode = 0;

            if (!string.IsNullOrEmpty(SocketName))
                hashcode = SocketName.Length;

            if (!string.IsNullOrEmpty(PlateId))
                hashcode += PlateId.Length;

            return hashcode;
        }
    }
}

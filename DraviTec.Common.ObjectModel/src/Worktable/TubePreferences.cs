namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// Defines the TubePreferences class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TubePreferences
    {
        /// <summary>
        /// Because the class is also [Serializable], binary formatters store these private fields
        /// by name, so renaming a field breaks existing binary data even though the DataMember
        /// names stay fixed.
        /// </summary>
        private string tubeId;

        /// <summary>
        /// Defaults to false when the tube's setting is never assigned.
        /// </summary>
        private bool isKitTube;

        /// <summary>
        /// Stays at its type's default unless assigned.
        /// </summary>
        private QGVolume volumeInTube;

        /// <summary>
        /// Initializes a new instance of the <see cref="TubePreferences"/> class.
        /// </summary>
        public TubePreferences()
        {
        }

        /// <summary>
        /// Gets or sets the tube id.
        /// </summary>
        /// <value>The tube id.</value>
        [DataMember(Name = "TubeId")]
        public string TubeId
        {
            get { return this.tubeId; }
            set { this.tubeId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is kit tube.
        /// </summary>
        /// <value><c>true</c> if this instance is kit tube; otherwise, <c>false</c>.</value>
        [DataMember(Name = "IsKitTube")]
        public bool IsKitTube
        {
            get { return this.isKitTube; }
            set { this.isKitTube = value; }
        }

        /// <summary>
        /// Gets or sets the volume in tube.
        /// </summary>
        /// <value>The volume in tube.</value>
        [DataMember(Name = "VolumeInTube")]
        public QGVolume VolumeInTube
        {
            get { return this.volumeInTube; }
            set { this.volumeInTube = value; }
        }
    }
}

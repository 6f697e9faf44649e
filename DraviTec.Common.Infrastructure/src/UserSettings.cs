using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// The operator's HEPA filter choices the application hands to the engine.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserSettings
    {
        /// <summary>
        /// Gets or sets whether the HEPA filter is switched off after a run.
        /// </summary>
        [DataMember]
        public bool ToOffHEPAFilterAfterRun { get; set; }

        /// <summary>
        /// Gets or sets whether the HEPA filter is switched off when the lid is first opened.
        /// </summary>
        [DataMember]
        public bool ToOffHEPAFilterOnFirstLidOpen { get; set; }

        /// <summary>
        /// Gets or sets whether the HEPA filter is switched on during a run.
        /// </summary>
        [DataMember]
        public bool ToOnHEPAFilterDuringRun { get; set; }
    }
}

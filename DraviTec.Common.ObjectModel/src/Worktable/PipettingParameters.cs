using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.ObjectModel.DataTypes;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// This class defines all the Liquid Handling Parameters 
    /// like Aspiration/Dispense Speeds, OverAspiration etc.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PipettingParameters
    {
        /// <summary>
        ///  Defines the Speed for aspirating liquid from the container.
        /// CN : Made this modification because of Reset-Tracking, as well as for MultiDispense and WellHopping.
        /// All Liquid Handling parameters should have a NULL default value
        /// until they are set to something.
        /// This is from QLDS side
        /// </summary>
        double? aspirationSpeed = null;

        /// <summary>
        /// Defines the Speed for dispensing liquid from the container.
        /// </summary>
        double? dispenseSpeed = null;

        /// <summary>
        ///  Defines the immersion depth for the source container.
        /// </summary>
        double? sourceImmersionDepth = null;

        /// <summary>
        /// Defines the immersion depth for the destination container.
        /// </summary>
        double? destinationImmersionDepth = null;

        /// <summary>
        /// Defines Maximum number of times the Tip can be used.
        /// </summary>
        int? maxTipReuseCount = null;

        /// <summary>
        /// Defines the volume over-aspirated.
        /// </summary>
        QGVolume? overAspirationVolume = null;

        /// <summary>
        /// Defines the spitback volume.
        /// </summary>       
        QGVolume? spitbackVolume = null;

        /// <summary>
        /// Defines whether Tracking at Destination is enabled or disbaled.
        /// </summary>       
        bool? trackingAtDestination = null;

        /// <summary>
        /// Defines whether Tracking At Source is enabled or disabled.
        /// </summary>       
        bool? trackingAtSource = null;

        /// <summary>
        /// Defines Tip Capacity for the Liquid Handling Operation.
        /// </summary>      
        QGVolume? tipCapacity = null;

        /// <summary>
        /// Dispense mode.
        /// </summary>    
        DispenseMode? dispenseMode = null;

        /// <summary>
        /// Aspiration mode.
        /// </summary>       
        AspirationMode? aspirationMode = null;

        /// <summary>
        /// Use MultiDispense.
        /// </summary>
        bool? useMultiDispense = null;

        /// <summary>
        /// Use WellHopping.
        /// </summary>       
        bool? useWellHopping = null;

        /// <summary>
        /// Retrieves or sets the Aspiration Speed
        /// </summary>
        [DataMember(Name = "AspirationSpeed")]
        public double AspirationSpeed
        {
            // Reading a property is also a write. The first get on an unset value stores its
            // default in the field, so the field is never null again. After that, an unset value
            // can no longer be told apart from an explicit 0. Every getter in this class follows
            // the same pattern.
            get
            {
                // The backing fields start as null so a caller can tell a parameter that was never
                // set from one set to zero. That holds only as long as nothing has read the value
                // through this property.
                if(aspirationSpeed == null)
                {
                    aspirationSpeed = 0;
                }
                return aspirationSpeed.Value;
            }
            // Data contract serialization reads every DataMember through its getter. Serializing
            // an instance therefore writes defaults for unset values and fills the fields as a
            // side effect. The receiving side gets plain values through this setter, never null.
            // Binary serialization under [Serializable] copies the fields instead, so nulls
            // survive there.
            set
            {
                aspirationSpeed = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Dispense Speed
        /// </summary>
        [DataMember(Name = "DispenseSpeed")]
        public double DispenseSpeed
        {
            get
            {
                if(dispenseSpeed == null)
                {
                    dispenseSpeed = 0;
                }
                return dispenseSpeed.Value;
            }
            set
            {
                dispenseSpeed = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Source immersion Depth
        /// </summary>
        [DataMember(Name = "SourceImmersionDepth")]
        public double SourceImmersionDepth
        {
            get
            {
                if(sourceImmersionDepth == null)
                {
                    sourceImmersionDepth = 0;
                }
                return sourceImmersionDepth.Value;
            }
            set
            {
                sourceImmersionDepth = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Destination immersion depth.
        /// </summary>
        [DataMember(Name = "DestinationImmersionDepth")]
        public double DestinationImmersionDepth
        {
            get
            {
                if(destinationImmersionDepth == null)
                {
                    destinationImmersionDepth = 0;
                }
                return destinationImmersionDepth.Value;
            }
            set
            {
                destinationImmersionDepth = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Maximum number of times the Tip can be used reused.
        /// </summary>
        [DataMember(Name = "MaxTipReuseCount")]
        public int MaxTipReuseCount
        {
            // An unset count reads as 0, the same as an explicit limit of zero reuses.
            get
            {
                if(maxTipReuseCount == null)
                {
                    maxTipReuseCount = 0;
                }
                return maxTipReuseCount.Value;
            }
            set
            {
                maxTipReuseCount = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Volume that needs to be Over-Aspirated.
        /// </summary>
        [DataMember(Name = "OverAspirationVolume")]
        public QGVolume OverAspirationVolume
        {
            get
            {
                if(overAspirationVolume == null)
                {
                    // QGVolume sits in a Nullable, so it is a struct and the default is its
                    // parameterless value. That value is stored here just like the numeric
                    // defaults above.
                    overAspirationVolume = new QGVolume();
                }
                return overAspirationVolume.Value;
            }
            set
            {
                overAspirationVolume = value;
            }
        }                 

        /// <summary>
        /// Retrieves or sets the Spitback volume.
        /// </summary>
        [DataMember(Name = "SpitbackVolume")]
        public QGVolume SpitbackVolume
        {
            get
            {
                if(spitbackVolume == null)
                {
                    spitbackVolume = new QGVolume();
                }
                return spitbackVolume.Value;
            }
            set
            {
                spitbackVolume = value;
            }
        }

        /// <summary>
        /// Retrieves or sets whether Tracking At Destination is Enable Or Disabled.
        /// </summary>
        [DataMember(Name = "TrackingAtDestination")]
        public bool TrackingAtDestination
        {
            get
            {
                if(trackingAtDestination == null)
                {
                    trackingAtDestination = false;
                }
                return trackingAtDestination.Value;
            }
            set
            {
                trackingAtDestination = value;
            }
        }

        /// <summary>
        /// Retrieves or sets whether Tracking At Source is Enable Or Disabled.
        /// </summary>
        [DataMember(Name = "TrackingAtSource")]
        public bool TrackingAtSource
        {
            get
            {
                if(trackingAtSource == null)
                {
                    trackingAtSource = false;
                }
                return trackingAtSource.Value;
            }
            set
            {
                trackingAtSource = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Tip Capacity.
        /// </summary>
        [DataMember(Name = "TipCapacity")]
        public QGVolume TipCapacity
        {
            get 
            {
                if(tipCapacity == null)
                {
                    // An unset tip capacity reads as the default QGVolume rather than as missing.
                    // Code that needs to know whether a capacity was configured cannot learn it
                    // from this property.
                    tipCapacity = new QGVolume();
                }
                return tipCapacity.Value;
            }
            set 
            {
                tipCapacity = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Dispense Mode.
        /// </summary>
        [DataMember(Name = "DispenseMode")]
        public DispenseMode DispenseMode
        {
            get 
            {
                if(dispenseMode == null)
                {
                    // None is the stored default. Once read, an unset mode cannot be told apart
                    // from one explicitly set to None.
                    dispenseMode = DispenseMode.None;
                }
                return dispenseMode.Value; 
            }
            set 
            {
                dispenseMode = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the Aspiration Mode.
        /// </summary>
        [DataMember(Name = "AspirationMode")]
        public AspirationMode AspirationMode
        {
            get
            {
                if(aspirationMode == null)
                {
                    aspirationMode = AspirationMode.None;
                }
                return aspirationMode.Value;
            }
            set 
            {
                aspirationMode = value;
            }
        }

        /// <summary>
        /// Retrieves or sets whether you want to use MultiDispense.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "CN : Unable to fix this error by adding entry to code analysis dictionary.")]
        [DataMember(Name = "UseMultiDispense")]
        public bool UseMultiDispense
        {
            get
            {
                if(useMultiDispense == null)
                {
                    // MultiDispense and WellHopping both read as off when unset, and that value
                    // then sticks in the field.
                    useMultiDispense = false;
                }
                return useMultiDispense.Value;
            }
            set 
            {
                useMultiDispense = value;
            }
        }

        /// <summary>
        /// Retrieves or sets whether you want to use WellHopping
        /// </summary>
        [DataMember(Name = "UseWellHopping")]
        public bool UseWellHopping
        {
            get
            {
                if (useWellHopping == null)
                {
                    useWellHopping = false;
                }
                return useWellHopping.Value;
            }
            set 
            {
                useWellHopping = value;
            }
        }
    }
}

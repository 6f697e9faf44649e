using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.Common.ObjectModel.Labware
{
    /// <summary>
    /// Unlike the option class, this is a plain DataContract without change notification; only list
    /// contents change after construction.
    /// </summary>
    [DataContract]
    public class LabwareBrowserFilterValues
    {
        public LabwareBrowserFilterValues()
        {
            // All three lists are created here because the setters are private. Consumers fill
            // them in place, and a fresh instance is never null-valued.
            LabwareType = new List<DraviTec.Common.ObjectModel.Worktable.Category>();
            AssociatedInstrument = new List<DraviTec.Common.ObjectModel.Worktable.Instrument>();
            Manufacturer = new List<DraviTec.Common.ObjectModel.Worktable.Manufacturer>();
        }
        /// <summary>
        /// Gets the labware type.
        /// </summary>
        /// <value>
        /// The labware type.
        /// </value>
        [DataMember(Name = "LabwareType")]
        public List<DraviTec.Common.ObjectModel.Worktable.Category> LabwareType { get; private set; }
        /// <summary>
        /// Gets the associated instrument.
        /// </summary>
        /// <value>
        /// The associated instrument.
        /// </value>
        [DataMember(Name = "AssociatedInstrument")]
        public List<DraviTec.Common.ObjectModel.Worktable.Instrument> AssociatedInstrument { get; private set; }
        /// <summary>
        /// Gets the manufacturer.
        /// </summary>
        /// <value>
        /// The manufacturer.
        /// </value>
        [DataMember(Name = "Manufacturer")]
        public List<DraviTec.Common.ObjectModel.Worktable.Manufacturer> Manufacturer { get; private set; }
    }

    /// <summary>
    /// Holds the current filter choices for the labware browser. Every setter raises
    /// OnPropertyChanged only when the value actually changes.
    /// </summary>
    [DataContract]
    public class LabwareBrowserFilterOption : ObjectModelBase
    {
        private int labwareTypeId;
        private string name;
        private string partNumber;
        private string instrumentName;
        private int manufacturerId;
        private int instrumentId;
        /// <summary>
        /// This field lacks the explicit private keyword but is still private by default.
        /// </summary>
        TubeSize tubeSize;
        /// <summary>
        /// The field names end in Check, while the properties and their DataMember names are
        /// AvailableLabwareOnly and CurrentlyAvailableLabwareOnly.
        /// </summary>
        private bool isAvailableLabwareCheck;
        private bool isCurrentlyAvailableLabwareCheck;
        private bool isAdvanceOption;

        /// <summary>
        /// Gets or sets the labware type id.
        /// </summary>
        /// <value>
        /// The labware type id.
        /// </value>
        [DataMember(Name = "LabwareTypeId")]
        public int LabwareTypeId {
            get {
                return labwareTypeId;
            }
            set {
                // Ids default to 0 until set.
                if (labwareTypeId != value) {
                    labwareTypeId = value;
                    OnPropertyChanged("LabwareTypeId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember(Name = "Name")]
        public string Name {
            get {
                return name;
            }
            set {
                // The comparison uses the untrimmed value while the stored value is trimmed.
                // Setting " X" over "X" therefore stores "X" again and still raises a
                // notification. A null value is stored as null.
                if (name != value) {
                    name = value == null ? null : value.Trim();
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        /// <value>
        /// The part number.
        /// </value>
        [DataMember(Name = "PartNumber")]
        public string PartNumber {
            get {
                return partNumber;
            }
            set {
                // Same trimming rule as Name: the stored value is trimmed after the untrimmed
                // comparison, and null is stored as null.
                if (partNumber != value) {
                    partNumber = value == null ? null : value.Trim();
                    OnPropertyChanged("PartNumber");
                }
            }
        }
        /// <summary>
        /// Gets or sets the name of the instrument.
        /// </summary>
        /// <value>
        /// The name of the instrument.
        /// </value>
        [DataMember(Name = "InstrumentName")]
        public string InstrumentName {
            get {
                return instrumentName;
            }
            set {
                // Same trimming rule as Name; leading and trailing whitespace is removed before
                // storing.
                if (instrumentName != value) {
                    instrumentName = value == null ? null : value.Trim();
                    OnPropertyChanged("InstrumentName");
                }
            }
        }
        /// <summary>
        /// Gets or sets the manufacturer id.
        /// </summary>
        /// <value>
        /// The manufacturer id.
        /// </value>
        [DataMember(Name = "ManufacturerId")]
        public int ManufacturerId {
            get {
                return manufacturerId;
            }
            set {
                if (manufacturerId != value) {
                    manufacturerId = value;
                    OnPropertyChanged("ManufacturerId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the instrument id.
        /// </summary>
        /// <value>
        /// The instrument id.
        /// </value>
        [DataMember(Name = "InstrumentId")]
        public int InstrumentId {
            get {
                return instrumentId;
            }
            set {
                if (instrumentId != value) {
                    instrumentId = value;
                    OnPropertyChanged("InstrumentId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the tube.
        /// </summary>
        /// <value>
        /// The size of the tube.
        /// </value>
        [DataMember(Name = "TubeSize")]
        public TubeSize TubeSize {
            get {
                return tubeSize;
            }
            set {
                // TubeSize is compared with !=, so it goes through whatever equality the TubeSize
                // type defines.
                if (tubeSize != value) {
                    tubeSize = value;
                    OnPropertyChanged("TubeSize");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is available labware check.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is available labware check; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "AvailableLabwareOnly")]
        public bool AvailableLabwareOnly {
            get {
                return isAvailableLabwareCheck;
            }
            set {
                // The DataMember name matches the property, not the field, so the field can be
                // renamed without changing the contract.
                if (isAvailableLabwareCheck != value) {
                    isAvailableLabwareCheck = value;
                    OnPropertyChanged("AvailableLabwareOnly");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is currently available labware check.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is currently available labware check; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "CurrentlyAvailableLabwareOnly")]
        public bool CurrentlyAvailableLabwareOnly {
            get {
                return isCurrentlyAvailableLabwareCheck;
            }
            set {
                if (isCurrentlyAvailableLabwareCheck != value) {
                    isCurrentlyAvailableLabwareCheck = value;
                    OnPropertyChanged("CurrentlyAvailableLabwareOnly");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is advance option.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is advance option; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "IsAdvanceOption")]
        public bool IsAdvanceOption {
            get {
                return isAdvanceOption;
            }
            set {
                // Defaults to false.
                if (isAdvanceOption != value) {
                    isAdvanceOption = value;
                    OnPropertyChanged("IsAdvanceOption");
                }
            }
        }
    }
}

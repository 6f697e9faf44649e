/*
 * Defines three serializable data-contract classes for worktable items. Tube and Well extend
 * LiquidContainer. Tube adds identifying text, availability and calibration flags, an adapter
 * list, raw image bytes and X/Y extents, and can clear the liquid ID it inherits. WasteBottle
 * keeps three QGVolume values and derives two results from capacity and liquid volume: a remaining
 * volume clamped at zero and a full flag. The classes only hold data and share no state with one
 * another.
 */
using System;
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DraviTec.Common.ObjectModel.DataTypes;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.Common.ObjectModel.Worktable
{
    #region Labware

    /// <summary>
    /// This is a lab ware that holds consumables.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Tube : LiquidContainer
    {
        #region Declarations
        private string _tubeId;
        private string _name;
        private string _partNo;
        private string _ralsatraMaterialNumber;
        private string _description;
        private bool _isAvailable;
        private bool _isCurrentlyAvailable;
        private List<Adapter> _compatibleAdapter;
        private List<Byte> _image; //Needs to be here, so that it can be serialized
        private Manufacturer _manufacturer;

        private bool _allowOptimalHeightCalibration;
        private bool _allowAutomaticHeightCalibration;
        /// <summary>
        /// Only changed through its setter; nothing in this class updates it when either
        /// calibration-permission flag changes.
        /// </summary>
        private bool _IsCalibrated;

        /// <summary>
        /// The extents are stored as given, because the setters do no range check, so zero or
        /// negative values are accepted.
        /// </summary>
        private double _extendX;
        private double _extendY; 
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Tube"/> class.
        /// </summary>
        public Tube()
        {
            // Both lists are created here because their setters are private, so outside code can
            // only change their contents. A Tube built with this constructor therefore never
            // starts with a null list.
            this.CompatibleAdapter = new List<Adapter>();
            this.Image = new List<byte>();       
        }

        #region Properties
        [DataMember(Name = "TubeId")]
        public string TubeId
        {
            get { return _tubeId; }
            set { _tubeId = value; }
        }

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(Name = "PartNo")]
        public string PartNo
        {
            get { return _partNo; }
            set { _partNo = value; }
        }

        [DataMember(Name = "RalsatraMaterialNumber")]
        public string RalsatraMaterialNumber
        {
            get { return _ralsatraMaterialNumber; }
            set { _ralsatraMaterialNumber = value; }
        }

        [DataMember(Name = "Description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable
        {
            get { return _isAvailable; }
            set { _isAvailable = value; }
        }

        [DataMember(Name = "IsCurrentlyAvailable")]
        public bool IsCurrentlyAvailable
        {
            get { return _isCurrentlyAvailable; }
            set { _isCurrentlyAvailable = value; }
        }

        [DataMember(Name = "CompatibleAdapter")]
        public List<Adapter> CompatibleAdapter
        {
            get { return _compatibleAdapter; }
            // The private setter keeps other code from swapping the list, while the DataMember
            // attribute still lets the data-contract serializer assign it when reading.
            private set { _compatibleAdapter = value; }
        }

        [DataMember(Name = "Image")]
        public List<Byte> Image
        {
            get { return _image; }
            private set { _image = value; }
        }

        [DataMember(Name = "Manufacturer")]
        public Manufacturer Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        [DataMember(Name = "AllowOptimalHeightCalibration")]
        public bool AllowOptimalHeightCalibration
        {
            get { return _allowOptimalHeightCalibration; }
            set { _allowOptimalHeightCalibration = value; }
        }

        [DataMember(Name = "AllowAutomaticHeightCalibration")]
        public bool AllowAutomaticHeightCalibration
        {
            get { return _allowAutomaticHeightCalibration; }
            set { _allowAutomaticHeightCalibration = value; }
        }

        [DataMember(Name = "IsCalibrated")]
        public bool IsCalibrated
        {
            get { return _IsCalibrated; }
            set { this._IsCalibrated = value; }
        }

        [DataMember(Name = "ExtendX")]
        public double ExtendX
        {
            get { return _extendX; }
            set 
            {
                _extendX = value;
            }
        }

        [DataMember(Name = "ExtendY")]
        public double ExtendY
        {
            get { return _extendY; }
            set 
            {
                _extendY = value;
            }
        }

        [DataMember(Name = "Color")]
        public string Color { get; set; }

        [DataMember(Name = "Type")]
        public string Type { get; set; }

        /// <summary>
        /// The type of the liquid the tube holds (its <see cref="LiquidContainer.LiquidTypeSymbolName"/>).
        /// </summary>
        public string LiquidType
        {
            // This is a read-only pass-through with no DataMember attribute, so it is not written
            // as a separate serialized member.
            get { return this.LiquidTypeSymbolName; }
        }

        /// <summary>
        /// Clears the liquid ID the tube is planned for.
        /// </summary>
        public void RemoveAllLiquidIDs()
        {
            // Clears the ID unconditionally, whatever value is currently set.
            this.LiquidID = null;
        }

        /// <summary>
        /// Clears the liquid ID the tube is planned for when it is the given one.
        /// </summary>
        public void RemoveLiquidID(string liquidID)
        {
            // String == compares by value, case-sensitively. If LiquidID is "A", passing "B"
            // leaves "A" in place. Passing null changes nothing, because null only matches an ID
            // that is already null.
            if (this.LiquidID == liquidID)
            {
                this.LiquidID = null;
            }
        }
        #endregion
    }
    #endregion

    #region WasteBottle
    /// <summary>
    /// This is class which defines the representation of Waste Bottle. Contains the properties , methods and behaviour of Waste Bottle
    /// </summary>
    [Serializable]
    [DataContract]
    public class WasteBottle : ObjectModelBase
    {
        #region Declarations
        /// <summary>
        /// Only these three volumes are stored; AvailableVolume and IsFull are recomputed from the
        /// first two on every read.
        /// </summary>
        private QGVolume _totalCapacity;
        private QGVolume _liquidVolume;
        private QGVolume _requiredVolume; 
        #endregion

        #region Properties
        [DataMember(Name = "TotalCapacity")]
        public QGVolume TotalCapacity
        {
            get { return _totalCapacity; }
            set { _totalCapacity = value; }
        }

        [DataMember(Name = "LiquidVolume")]
        public QGVolume LiquidVolume
        {
            get { return _liquidVolume; }
            set { _liquidVolume = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the property out of XML serialization, while DataMember still writes the
        /// computed value into data contracts.
        /// </summary>
        [DataMember(Name = "AvailableVolume")]
        [XmlIgnore]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "XY: Required", MessageId = "value")]
        public QGVolume AvailableVolume
        {
            get
            {
                // The result comes from QGVolume subtraction and comparison with the integer 0.
                // Example: with capacity 100 and liquid 120, the difference is -20, the test fails
                // and 0 is returned. With liquid 30, the result is 70.
                if (!((TotalCapacity - LiquidVolume) >= 0))
                    return 0;
                else
                    return TotalCapacity - LiquidVolume;
            }
            // Any value assigned here, including one supplied during deserialization, is dropped,
            // because the getter always recomputes from TotalCapacity and LiquidVolume.
            protected set
            {
            }
        }

        [DataMember(Name = "RequiredVolume")]
        public QGVolume RequiredVolume
        {
            get { return _requiredVolume; }
            set { _requiredVolume = value; }
        }

        public bool IsFull
        {
            get
            {
                // Uses the same difference as AvailableVolume, so the bottle counts as full
                // exactly when that property yields 0. Example: capacity 100 with liquid 100 or
                // 120 gives true, and with liquid 99 gives false.
                if ((TotalCapacity - LiquidVolume) <= 0)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WasteBottle"/> class.
        /// </summary>
        public WasteBottle()
        {
        }
    }
    #endregion

    #region Well
    /// <summary>
    /// Class which defines the representation of well
    /// </summary>
    [Serializable]
    [DataContract]
    public class Well : LiquidContainer
    {
        //Parameterless constructor for Deserialization
        public Well()
            : base()
        {
        }
        #region Declarations
        private string _name;
        #endregion

        #region Properties
        [DataMember(Name = "Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        } 
        #endregion
    }
    #endregion
}

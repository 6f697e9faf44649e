/*
 * Models one socket as a serializable data-contract entity with its name, description, owning
 * instrument, position, default allocation and the plates, adapters and tubes it holds. The
 * constructor creates the three collections empty, and callers then add to or remove from those
 * lists because the list references themselves cannot be replaced from outside. Only Id, Name,
 * InstrumentId, Description and the three lists carry DataMember, so a DataContractSerializer
 * round trip drops the Instrument reference, the position, the default allocation and the current
 * selections.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;

using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

#endregion

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Both attributes are applied; DataContract governs data-contract serializers, while
    /// Serializable lets field-based serializers copy every field, including the unmarked ones.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Socket: ObjectModelBase
    {
        #region Domain Accessors

        #region Id
        /// <summary>
        /// Overrides default property code from template to add data contract and change table designations initially based on domain object
        /// </summary>
        [DataMember(Name = "Id")]
        public override int Id
        {
            // Forwards straight to the base storage, so the override only adds the DataMember
            // attribute and changes no behavior.
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }
        #endregion

        #region Name
        private string name;
        /// <summary>
        /// Name of Socket
        /// </summary>
        [DataMember(Name = "Name")]
        public virtual string Name
        {
            get
            {

                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion

        #region InstrumentId
        /// <summary>
        /// Stored separately from the Instrument reference below, and nothing here keeps the two in
        /// step, so setting one leaves the other unchanged.
        /// </summary>
        private int instrumentId;
        /// <summary>
        /// Id of the Instrument the Socket belongs to.
        /// </summary>
        [DataMember(Name = "InstrumentId")]
        public virtual int InstrumentId
        {
            get
            {

                return instrumentId;
            }
            set
            {
                instrumentId = value;
            }
        }
        #endregion

        #region Instrument
        /// <summary>
        /// Has no DataMember, so after data-contract deserialization this is null even when
        /// InstrumentId was carried over.
        /// </summary>
        private Instrument instrument;
        public virtual Instrument Instrument
        {
            get
            {
                return instrument;

            }
            set
            {
                instrument = value;
            }
        }
        #endregion

        #region PosX

        /// <summary>
        /// Neither coordinate is a data member, and no unit or valid range is enforced here, so any
        /// double, including NaN, is accepted.
        /// </summary>
        private double posX;
        public virtual double PosX
        {
            get
            {
                return posX;
            }
            set
            {
                posX = value;
            }
        }
        #endregion

        #region PosY

        private double posY;
        public virtual double PosY
        {
            get
            {
                return posY;
            }
            set
            {
                posY = value;
            }
        }

        #region DefaultAllocationId
        /// <summary>
        /// Plain stored value with no DataMember, so it is not part of the data contract.
        /// </summary>
        private int defaultAllocationId;
        public virtual int DefaultAllocationId
        {
            get
            {
                return defaultAllocationId;
            }
            set
            {
                defaultAllocationId = value;
            }
        }
        #endregion

        #endregion

        #region Description
        private string description;
        /// <summary>
        /// Description of Socket
        /// </summary>
        [DataMember(Name = "Description")]
        public virtual string Description
        {
            get
            {

                return description;
            }
            set
            {
                description = value;
            }
        }
        #endregion

        #region SelectedPlate
        /// <summary>
        /// Holds the current choice only; the setter does not check that the plate is in PlateList,
        /// and null is accepted.
        /// </summary>
        private Plate selectedPlate;
        public virtual Plate SelectedPlate
        {
            set
            {
                selectedPlate = value;
            }
            get
            {
                return selectedPlate;
            }
        }
        #endregion

        #region SelectedAdapter
        private Adapter selectedAdapter;
        public virtual Adapter SelectedAdapter
        {
            get
            {
                return selectedAdapter;
            }
            set
            {
                selectedAdapter = value;
            }
        }
        #endregion

        #region SelectedAccessory
        private Accessory selectedAccessory;
        public virtual Accessory SelectedAccessory
        {
            set
            {
                selectedAccessory = value;
            }
            get
            {
                return selectedAccessory;
            }
        }
        #endregion

        #region PlateList
        private List<Plate> plateList;
        /// <summary>
        /// The private setter exists so the constructor and the serializer can assign the list;
        /// other code can change its contents but not swap the instance.
        /// </summary>
        [DataMember(Name = "PlateList")]
        public virtual List<Plate> PlateList
        {
            get
            {
                return plateList;
            }
            private set
            {
                plateList = value;
            }
            
        }
        #endregion

        #region AdapterList
        private List<Adapter> adapterList;
        [DataMember(Name = "AdapterList")]
        public virtual List<Adapter> AdapterList
        {
            get
            {
                return adapterList;
            }
            private set
            {
                adapterList = value;
            }
        }
        #endregion

        #region TubeList
        private List<Tube> tubeList;
        [DataMember(Name = "TubeList")]
        public virtual List<Tube> TubeList
        {
            get
            {
                return tubeList;
            }
            private set
            {
                tubeList = value;
            }
        }
        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor creating the empty plate, adapter and tube lists
        /// </summary>
        public Socket()
        {

            // Guarantees non-null lists for instances built with new; DataContractSerializer skips
            // constructors, so a deserialized socket gets its lists only from the serialized data.
            this.PlateList = new List<Plate>();
            this.AdapterList = new List<Adapter>();
            this.TubeList = new List<Tube>();
        }
        #endregion
    }
}

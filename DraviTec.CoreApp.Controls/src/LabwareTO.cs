/*
 * Holds the data for one labware item in the controls layer: ID, name, type, image bytes,
 * compatible adapters and sockets, and flags for cooling block, adapter need and height
 * calibration. Each constructor fills a different subset of the collection fields, so which
 * collection properties return a list depends on the constructor that was used. Scalar values are
 * assigned afterwards through read-write properties. The four collection properties have no
 * setter, so their contents are changed in place.
 */
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls
{
    public class LabwareTO
    {
        #region Fields
            string labelwareID;
            RalsatraObservableList<byte> labelwareImage;
            List<Adapter> compatibleAdapter;
            List<Socket> compatibleSocket;
            List<byte> adapterImage;
            string labelwareName;
            bool coolingBlockRequired;
            bool neededAdapter;
            string labelwareType;
            bool allowAutomaticHeightCalibration;
            bool allowHeightCalibration;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the adapter and socket lists exist after this constructor; LabwareImage and
        /// AdapterImage stay null for the object's lifetime, since neither has a setter.
        /// </summary>
        public LabwareTO()
        {
            this.compatibleAdapter  = new List<Adapter>();
            this.compatibleSocket   = new List<Socket>();
        }
        /// <summary>
        /// The caller's adapter and socket lists are kept by reference, so later changes to them
        /// show through CompatibleAdapter and CompatibleSocket. The image bytes go into a newly
        /// created observable list through AddRange. This is the only constructor that sets
        /// AdapterImage, and it starts empty.
        /// </summary>
        public LabwareTO( List<Adapter> adapter, List<byte> selectedLabwareImage, List<Socket> compatibleSocket )
        {
            this.compatibleAdapter  = new List<Adapter>();
            this.compatibleAdapter  = adapter; 

            this.labelwareImage     = new RalsatraObservableList<byte>();
            this.labelwareImage.AddRange( selectedLabwareImage );

            this.compatibleSocket   = new List<Socket>();
            this.compatibleSocket   = compatibleSocket;
            
            this.adapterImage       = new List<byte>();
        }
        /// <summary>
        /// CompatibleSocket and AdapterImage are not assigned here, so both return null.
        /// </summary>
        public LabwareTO( List<Adapter> adapter, List<byte> selectedLabwareImage )
        {
            this.compatibleAdapter  = new List<Adapter>();
            this.compatibleAdapter  = adapter;

            this.labelwareImage     = new RalsatraObservableList<byte>();
            this.labelwareImage.AddRange( selectedLabwareImage );
        }
        /// <summary>
        /// CompatibleAdapter and AdapterImage are not assigned here, so both return null; the
        /// socket list is kept by reference.
        /// </summary>
        public LabwareTO ( List<byte> selectedLabwareImage, List<Socket> compatibleSocket )
        {
            this.labelwareImage     = new RalsatraObservableList<byte>();
            this.labelwareImage.AddRange( selectedLabwareImage );

            this.compatibleSocket   = new List<Socket>();
            this.compatibleSocket   = compatibleSocket;    
        }
        #endregion

        #region Properties
        public string LabwareID
        {
            get
            { 
                return this.labelwareID; 
            }
            set 
            { 
                 this.labelwareID = value; 
            }
        }
        public string LabwareName
        {
            get
            {
                return this.labelwareName; 
            }
            set 
            { 
                this.labelwareName = value; 
            }
        }

        public bool CoolingBlockRequired
        {
            get
            {
                return this.coolingBlockRequired; 
            }
            set 
            { 
                this.coolingBlockRequired = value; 
            }
        }

        public bool NeededAdapter
        {
             get
            { 
                return this.neededAdapter; 
            }
             set 
            { 
                this.neededAdapter = value; 
            }
        }
        /// <summary>
        /// There is no setter, so callers change the image bytes in place instead of replacing the
        /// list.
        /// </summary>
        public RalsatraObservableList<byte> LabwareImage
        {
            get
            { 
                return this.labelwareImage; 
            }
  
        }

        public List<byte> AdapterImage
        {
            get
            { 
                return this.adapterImage; 
            }
 
        }

        /// <summary>
        /// Returns the same list instance the constructor stored, so edits made here also reach
        /// whoever passed that list in.
        /// </summary>
        public List<Adapter> CompatibleAdapter
        {
            get
            { 
                return this.compatibleAdapter; 
            }
 
        }


        public List<Socket> CompatibleSocket
        {
            get 
            { 
                return this.compatibleSocket; 
            }
 
        }

        public string LabwareType
        {
            get
            { 
                return this.labelwareType; 
            }
            set 
            { 
                this.labelwareType = value; 
            }
        }

        public bool AllowAutomaticHeightCalibration
        {
            get
            { 
                return   this.allowAutomaticHeightCalibration; 
            }
             set 
            { 
                  this.allowAutomaticHeightCalibration = value; 
            }
        }

        public bool AllowHeightCalibration
        {
            get
            { 
                return this.allowHeightCalibration; 
            }
            set 
            { 
                this.allowHeightCalibration = value; 
            }
        }
        #endregion
    }
}

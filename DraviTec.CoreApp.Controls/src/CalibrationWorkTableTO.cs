namespace DraviTec.CoreApp.Controls
{
	using System.Collections.Generic;
	using Ralsatra.ApplicationFramework.Foundation.Model;
	using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
	using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

	/// <summary>
	/// Work Table information for calibrate work table
	/// </summary>
	public class CalibrationWorkTableTO : ObjectModelBase
	{
		#region Private Fields 

		string _labwareName;
		string _adapterName;
		string _calibrateWorkTablePosition;
		bool _coolingBlockRequired;
		RalsatraObservableList<byte> _labwareImage;
		DraviTec.CoreApp.Controls.TransferObject.WorkTable.WorkTableTO _workTableTO;
		List<byte> _adapterImage;
		string _socketPosition;
		string _labwareID;
		string _adapterID;
        string _selectedLabwareType;
        bool _allowAutomaticHeightCalibration;
        bool _allowHeightCalibration;
		#endregion

		#region Constructors 

		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrationWorkTableTO"/> class.
		/// </summary>
		public CalibrationWorkTableTO()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrationWorkTableTO"/> class.
		/// </summary>
		/// <param name="selectedLabwareImage">The selected labware image.</param>
		public CalibrationWorkTableTO(RalsatraObservableList<byte> selectedLabwareImage)
		{
            // The image is copied into a new list, so later edits to the caller's list neither
            // show here nor raise LabwareImage change notices.
            _labwareImage = new RalsatraObservableList<byte>();
            this._labwareImage.AddRange(selectedLabwareImage);
			// The handler is attached after AddRange, so the initial copy raises no property
			// change.
			this._labwareImage.CollectionChanged += LabwareImage_CollectionChanged;
            // AdapterImage is a plain List, so edits to it raise no change notice, unlike
            // LabwareImage.
            _adapterImage = new List<byte>();
		}

        /// <summary>
        /// Handles changes of the labware image collection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        void LabwareImage_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The property name string must stay equal to the LabwareImage property name, or
            // bindings will not refresh.
            this.OnPropertyChanged("LabwareImage");
        }
		#endregion 

		#region Properties 

		/// <summary>
		/// Gets or sets the socket position.
		/// </summary>
		/// <value>The socket position.</value>
		public string SocketPosition
		{
			get
			{
				return _socketPosition;
			}
			set
			{
				if (_socketPosition != value)
				{
					_socketPosition = value;
					OnPropertyChanged("SocketPosition");
				}
			}
		}

        /// <summary>
        /// The 'labware name' property
        /// </summary>
        public string LabwareName
        {
            get
            {
                return this._labwareName;
            }
            set
            {
                if (_labwareName != value)
                {
                    _labwareName = value;
                    OnPropertyChanged("LabwareName");
                }
            }
        }

        /// <summary>
        /// The 'Adapter ID' property
        /// </summary>
        public string AdapterID
        {
            get
            {
                return this._adapterID;
            }
            set
            {
                if (_adapterID != value)
                {
                    _adapterID = value;
                    OnPropertyChanged("AdapterID");
                }
            }
        }

        /// <summary>
        /// The 'labware image' property
        /// </summary>
        public RalsatraObservableList<byte> LabwareImage
        {
            // Null when the parameterless constructor was used, because only the other constructor
            // creates the list.
            get { return this._labwareImage; }
        }

        /// <summary>
        /// The 'adapter image' property
        /// </summary>
        public List<byte> AdapterImage
        {
            // Also null after the parameterless constructor.
            get { return this._adapterImage; }
        }

        /// <summary>
        /// The 'labware ID' property
        /// </summary>
        public string LabwareID
        {
            get
            {
                return this._labwareID;
            }
            set
            {
                if (_labwareID != value)
                {
                    _labwareID = value;
                    OnPropertyChanged("LabwareID");
                }
            }
        }


        /// <summary>
        /// The 'adapter name' property
        /// </summary>
        public string AdapterName
        {
            get
            {
                return this._adapterName;
            }
            set
            {
                if (_adapterName != value)
                {
                    _adapterName = value;
                    OnPropertyChanged("AdapterName");
                }
            }
        }

        /// <summary>
        /// The 'calibrate work table position' property
        /// </summary>
        public string CalibrateWorkTablePosition
        {
            get
            {
                return this._calibrateWorkTablePosition;
            }
            set
            {
                if (_calibrateWorkTablePosition != value)
                {
                    _calibrateWorkTablePosition = value;
                    OnPropertyChanged("CalibrateWorkTablePosition");
                }
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether [cooling block required].
		/// </summary>
		/// <value><c>true</c> if [cooling block required]; otherwise, <c>false</c>.</value>
        public bool CoolingBlockRequired
        {
            get
            {
                return this._coolingBlockRequired;
            }
            set
            {
                if (_coolingBlockRequired != value)
                {
                    _coolingBlockRequired = value;
                    OnPropertyChanged("CoolingBlockRequired");
                }
            }
        }

        /// <summary>
        /// The 'Selected work table TO' property
        /// </summary>
        public DraviTec.CoreApp.Controls.TransferObject.WorkTable.WorkTableTO WorkTableTO
        {
            get
            {
                return this._workTableTO;
            }
            set
            {
                // Reference comparison: a different instance with equal contents still raises a
                // change notice.
                if (!object.ReferenceEquals(this._workTableTO, value))
                {
                    this._workTableTO = value;
                    OnPropertyChanged("WorkTableTO");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected labware.
        /// </summary>
        /// <value>The type of the selected labware.</value>
        public string SelectedLabwareType
        {
            get
            {
                return this._selectedLabwareType;
            }
            set
            {
                // Unlike the other properties, this setter raises no change notice, so bound views
                // do not refresh when it is set.
                this._selectedLabwareType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow automatic height calibration].
        /// </summary>
        /// <value><c>true</c> if [allow automatic height calibration]; otherwise, <c>false</c>.</value>
        public bool AllowAutomaticHeightCalibration
        {
            get
            {
                return this._allowAutomaticHeightCalibration;
            }
            set
            {
                // Raises no change notice.
                this._allowAutomaticHeightCalibration = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow height calibration].
        /// </summary>
        /// <value><c>true</c> if [allow height calibration]; otherwise, <c>false</c>.</value>
        public bool AllowHeightCalibration
        {
            get
            {
                return this._allowHeightCalibration;
            }
            set
            {
                // Raises no change notice.
                this._allowHeightCalibration = value;
            }
        }
		#endregion 

		#region Public Methods OPERATORS
		
		/// <summary>
		/// Operator == to compare calibration work tables
		/// </summary>
		/// <param name="obj1">The object1</param>
		/// <param name="obj2">The object2</param>
		/// <returns>true or false based on the result.</returns>
        public static bool operator ==(CalibrationWorkTableTO obj1, CalibrationWorkTableTO obj2)
        {
            // Equality covers only labware name, position, adapter name and cooling flag; IDs,
            // socket position, images and the work table are ignored. Two nulls are equal; a null
            // and a non-null instance are not.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }
            if (obj1.LabwareName == obj2.LabwareName && obj1.CalibrateWorkTablePosition == obj2.CalibrateWorkTablePosition
														&& obj1.AdapterName == obj2.AdapterName && obj1.CoolingBlockRequired == obj2.CoolingBlockRequired)
            {
                return true;
            }
            return false;
        }


		/// <summary>
		/// Operator != to compare calibration work tables
		/// </summary>
		/// <param name="obj1">The object1</param>
		/// <param name="obj2">The object2</param>
		/// <returns>true or false based on the result.</returns>
        public static bool operator !=(CalibrationWorkTableTO obj1, CalibrationWorkTableTO obj2)
        {
            // Must stay the exact negation of the == condition so the two operators always
            // disagree.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return false;
            }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (obj1.LabwareName != obj2.LabwareName || obj1.CalibrateWorkTablePosition != obj2.CalibrateWorkTablePosition 
														|| obj1.AdapterName != obj2.AdapterName || obj1.CoolingBlockRequired != obj2.CoolingBlockRequired)
            {
                return true;
            }
            return false;
        }
		#endregion

		#region Public Methods EQUAL
        /// <summary>
        /// Determines whether the specified Calibration WorkTable Transfer object is equal to this instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
		/// true or false based on the result.
		/// </returns>
        public override bool Equals(object obj)
        {
            // Exact type match, so an instance of a derived type never equals a base instance.
            if (obj == null || GetType() != obj.GetType())
            { return false; }
            // The cast is needed: without it, == on object compares references.
            return (this == (CalibrationWorkTableTO)obj);
        }
		#endregion

		#region Public Methods HASHCODE
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
		/// the hash code.
		/// </returns>
        public override int GetHashCode()
        {
            // Built only from the lengths of fields that == also compares, so equal objects always
            // hash alike. For example, "Plate" and "Tip" give 5 + 3 = 8. Many unequal objects
            // share a hash.
            int hash = 0;
            if (!string.IsNullOrEmpty(LabwareName))
            {
                hash = LabwareName.Length;
            }
            if (!string.IsNullOrEmpty(AdapterName))
            {
                hash += AdapterName.Length;
            }
            return hash;
        }
        #endregion 
    }
}

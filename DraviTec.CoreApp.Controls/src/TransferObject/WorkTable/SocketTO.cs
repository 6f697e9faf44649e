/*
 * Holds the state of one worktable socket for binding: its names, socket type, the accessory and
 * adapter placed in it, status flags (loaded, available, selected, calibrated, waste emptied,
 * wrong tip), and the tip racks, plates, tip chutes and waste bottles it carries. The constructor
 * creates every list and marks the socket available, so a new socket starts available with empty,
 * non-null collections. Name and Position come from the first SocketName entry, and SampleType
 * returns SocketType; this class raises no notification of its own for these three. Most setters
 * notify through the base OnPropertyChanged only on a real change.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    public class SocketTO : ObjectModelBase
    {
        #region Private Variables

        private RalsatraObservableList<SocketName> _socketName;
        private QCHTSocketName _qchtSocketName;
        private AdapterTO _adapterTO;
        private SocketType _socketType;
        private string _accessoryName;
        private bool _isLoaded;
        private bool _isAvailable;
        private bool _isSelected;
        private bool _isWasteBottleEmptied;
        private bool _isWrongTip;
        private bool _isSocketCalibrated;
        private string _wrongTipIdMessage;
        private string _accessoryId;
        private bool _isCoolingBlockSupported;
        private RalsatraObservableList<TipRackTO> _tipRackTO;
        private RalsatraObservableList<PlateTO> _plateTO;
        private RalsatraObservableList<TipChuteTO> _tipChuteTO;
        private RalsatraObservableList<WasteTO> _wasteTO;

        #endregion Private Variables

        #region Constructor

        public SocketTO()
        {
            // Same call PlateTO makes on construction; it runs before any list exists.
            IntakeAndExoticPlateConfiguration.LoadPlateConfigSection();
            // The list properties have private setters and are assigned only here, so callers
            // change their contents but never replace them.
            SocketName = new RalsatraObservableList<SocketName>();
            PlateTO = new RalsatraObservableList<PlateTO>();
            TipChuteTO = new RalsatraObservableList<TipChuteTO>();
            WasteBottleTO = new RalsatraObservableList<WasteTO>();
            TipRackTO = new RalsatraObservableList<TipRackTO>();
            // The field starts false, so this assignment passes the equality guard and raises an
            // IsAvailable notification during construction.
            IsAvailable = true;//By default socket will be available
        }

        #endregion Constructor

        #region Properties

        public RalsatraObservableList<SocketName> SocketName
        {
            get { return _socketName; }
            // Only the constructor calls this setter; later changes happen inside the list and do
            // not pass through it.
            private set
            {
                _socketName = value;
                OnPropertyChanged("SocketName");
            }
        }

        /// <summary>
        /// The socket's name: its first <see cref="SocketName"/> as text; null when it has none.
        /// </summary>
        public string Name
        {
            // Recomputed on each read; when SocketName's contents change, nothing in this class
            // raises a notification for Name or Position.
            get { return _socketName != null && _socketName.Count > 0 ? _socketName[0].ToString() : null; }
        }

        /// <summary>
        /// The socket's position on the worktable: its <see cref="Name"/>.
        /// </summary>
        public string Position
        {
            get { return Name; }
        }

        /// <summary>
        /// The record of the check of the socket's labware; null until the socket is checked.
        /// </summary>
        public ChequeLogRecordTO ChequeLogRecordTO { get; set; }

        public QCHTSocketName QCHTSocketName
        {
            get { return _qchtSocketName; }
            // No equality guard: every assignment notifies.
            set
            {
                _qchtSocketName = value;
                OnPropertyChanged("QCHTSocketName");
            }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                if (_isLoaded != value)
                {
                    _isLoaded = value;
                    OnPropertyChanged("IsLoaded");
                }
            }
        }

        public SocketType SocketType
        {
            get { return _socketType; }
            set
            {
                if (_socketType != value)
                {
                    _socketType = value;
                    OnPropertyChanged("SocketType");
                }
            }
        }

        /// <summary>
        /// Gets the type of the socket under the name the experiment wizard's worktable walk uses.
        /// </summary>
        public SocketType SampleType
        {
            // Reads SocketType on each access, so it always matches it.
            get { return SocketType; }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            set
            {
                if (_isAvailable != value)
                {
                    _isAvailable = value;
                    OnPropertyChanged("IsAvailable");
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Backed by _isWasteBottleEmptied; the notification uses the property's name, not the
        /// field's.
        /// </summary>
        public bool IsWasteEmptied
        {
            get { return _isWasteBottleEmptied; }
            set
            {
                if (_isWasteBottleEmptied != value)
                {
                    _isWasteBottleEmptied = value;
                    OnPropertyChanged("IsWasteEmptied");
                }
            }
        }
        /// <summary>
        /// TipRack per Socket
        /// </summary>
        public RalsatraObservableList<TipRackTO> TipRackTO
        {
            get { return _tipRackTO; }
            // These collection setters raise no notification; the constructor is their only
            // caller.
            private set
            {
                _tipRackTO = value;
            }
        }

        /// <summary>
        /// Plate per Socket
        /// </summary>
        public RalsatraObservableList<PlateTO> PlateTO
        {
            get { return _plateTO; }
            private set
            {
                _plateTO = value;
            }
        }
        /// <summary>
        /// Adapter per socket
        /// </summary>
        public AdapterTO AdapterTO
        {
            get { return _adapterTO; }
            set
            {
                // Notifies only when a different adapter is assigned; assigning null clears it and
                // also notifies if one was set.
                if (_adapterTO != value)
                {
                    _adapterTO = value;
                    OnPropertyChanged("AdapterTO");
                }
            }
        }
        public RalsatraObservableList<TipChuteTO> TipChuteTO
        {
            get { return _tipChuteTO; }
            private set
            {
                _tipChuteTO = value;
            }
        }
        public RalsatraObservableList<WasteTO> WasteBottleTO
        {
            get { return _wasteTO; }
            private set
            {
                _wasteTO = value;
            }
        }

        public bool IsWrongTip
        {
            get { return _isWrongTip; }
            set
            {
                if (_isWrongTip != value)
                {
                    _isWrongTip = value;
                    OnPropertyChanged("IsWrongTip");
                }
            }
        }

        public string WrongTipIdMessage
        {
            get { return _wrongTipIdMessage; }
            // Stored separately from IsWrongTip; setting one does not change or clear the other.
            set
            {
                if (_wrongTipIdMessage != value)
                {
                    _wrongTipIdMessage = value;
                    OnPropertyChanged("WrongTipIdMessage");
                }
            }
        }

        public bool IsSocketCalibrated
        {
            get { return _isSocketCalibrated; }
            set
            {
                if (_isSocketCalibrated != value)
                {
                    _isSocketCalibrated = value;
                    OnPropertyChanged("IsSocketCalibrated");
                }
            }
        }

        public string AccessoryName
        {
            get { return _accessoryName; }
            set
            {
                if (_accessoryName != value)
                {
                    _accessoryName = value;
                    OnPropertyChanged("AccessoryName");
                }
            }
        }

        public string AccessoryId
        {
            get { return _accessoryId; }
            set
            {
                if (_accessoryId != value)
                {
                    _accessoryId = value;
                    OnPropertyChanged("AccessoryId");
                }
            }
        }

        /// <summary>
        /// check whether ChilodBlock or ReagentBlock
        /// </summary>
        public bool IsCoolingBlockSupported
        {
            get { return _isCoolingBlockSupported; }
            set
            {
                // Unlike PlateTO's property of the same name, this one notifies only when the
                // value actually changes.
                if (_isCoolingBlockSupported != value)
                {
                    _isCoolingBlockSupported = value;
                    OnPropertyChanged("IsCoolingBlockSupported");
                }
            }
        }
        #endregion Properties
    }
}

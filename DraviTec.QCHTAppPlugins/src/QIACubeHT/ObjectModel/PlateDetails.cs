namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    using WorktableCommonObjectModel = DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// Represents a plate in the pre-analytic module.
    /// </summary>
    [Serializable]
    public class PlateDetails : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// A <see cref="PlateFile"/> instance representing the plate details.
        /// </summary>
        private PlateFile plateFile;

        /// <summary>
        /// A <see cref="DraviTec.Common.ObjectModel.Worktable.Accessory"/> instance representing the plate accessory details.
        /// </summary>
        private WorktableCommonObjectModel.Accessory accessory;

        /// <summary>
        /// Name of the plate file.
        /// </summary>
        private string fileName;

        /// <summary>
        /// A <see cref="DraviTec.Common.ObjectModel.Worktable.Tube"/> instance representing the plate tube details.
        /// </summary>
        private WorktableCommonObjectModel.Tube tube;

        /// <summary>
        /// A <see cref="DraviTec.Common.ObjectModel.Worktable.Adapter"/> instance representing the plate adapter details.
        /// </summary>
        private WorktableCommonObjectModel.Adapter plateAdapter;

        /// <summary>
        /// A <see cref="DraviTec.Common.ObjectModel.Worktable.Plate"/> instance representing the plate details.
        /// </summary>
        private WorktableCommonObjectModel.Plate plate;

        /// <summary>
        /// A <see cref="Position"/> instance representing the plate use cooling block details.
        /// </summary>
        private bool useCoolingBlock;

        /// <summary>
        /// Is the plate an adapter.
        /// </summary>
        private bool isAdapter;

        /// <summary>
        /// A <see cref="Position"/> instance representing the plate blocked position samples details.
        /// </summary>
        private List<Position> blockedPositions;

        /// <summary>
        /// Id of the plate.
        /// </summary>
        private string plateId;

        /// <summary>
        /// Id of the plate for which the qdef has to be created.
        /// </summary>
        private string plateIdForQDef;

        /// <summary>
        /// Indicator whether auto define is true or false.
        /// </summary>
        private bool isAutoDefineSamples;

        /// <summary>
        /// Indicator whether the output socket is A1.
        /// </summary>
        private bool isOutputSocketA1;

        /// <summary>
        /// File name of the input plate. It is kept apart from FileName, and nothing in this class
        /// keeps the two in step.
        /// </summary>
        private string inputPlateFileName;

        /// <summary>
        /// File name of the output plate. It is set independently of InputPlateFileName and
        /// FileName.
        /// </summary>
        private string outputPlateFileName;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.PlateDetails"/> class.
        /// </summary>
        public PlateDetails()
            : base()
        {
            // Created here so BlockedPositions is never null. The property has no setter, so
            // callers fill this list in place.
            blockedPositions = new List<Position>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the output socket location.
        /// </summary>
        /// <value>The output socket location.</value>
        public bool IsOutputSocketA1
        {
            get
            {
                return this.isOutputSocketA1;
            }

            set
            {
                // Only a change raises IsOutputSocketA1. False says only that the output socket is
                // not A1, not which one it is.
                if (this.isOutputSocketA1 != value)
                {
                    this.isOutputSocketA1 = value;
                    this.OnPropertyChanged("IsOutputSocketA1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate Id.
        /// </summary>
        /// <value>The plate Id.</value>
        public string PlateId
        {
            get
            {
                return this.plateId;
            }

            set
            {
                // PlateId and PlateIdForQDef are independent, and setting one does not update the
                // other.
                if (this.plateId != value)
                {
                    this.plateId = value;
                    this.OnPropertyChanged("PlateId");
                }
            }
        }

        /// <summary>
        /// Raises InputPlateFileName only when the text changes. The comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public string InputPlateFileName
        {
            get { return this.inputPlateFileName; }
            set
            {
                if (this.inputPlateFileName != value)
                {
                    this.inputPlateFileName = value;
                    this.OnPropertyChanged("InputPlateFileName");
                }
            }
        }

        public string OutputPlateFileName
        {
            get { return this.outputPlateFileName; }
            set
            {
                if (this.outputPlateFileName != value)
                {
                    this.outputPlateFileName = value;
                    this.OnPropertyChanged("OutputPlateFileName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate type.
        /// </summary>
        /// <value>The plate type.</value>
        public bool IsAdapter
        {
            get
            {
                return this.isAdapter;
            }

            set
            {
                // Set independently of PlateAdapter and Plate. This class keeps no link between
                // the flag and those objects.
                if (this.isAdapter != value)
                {
                    this.isAdapter = value;
                    this.OnPropertyChanged("IsAdapter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Auto define samples.
        /// </summary>
        /// <value>The Auto Define samples.</value>
        public bool IsAutoDefineSamples
        {
            get
            {
                return this.isAutoDefineSamples;
            }

            set
            {
                // Only a change raises IsAutoDefineSamples. Flipping it does not touch
                // BlockedPositions.
                if (this.isAutoDefineSamples != value)
                {
                    this.isAutoDefineSamples = value;
                    this.OnPropertyChanged("IsAutoDefineSamples");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate accessory.
        /// </summary>
        /// <value>The plate accessory.</value>
        public WorktableCommonObjectModel.Accessory Accessory
        {
            get
            {
                return this.accessory;
            }

            set
            {
                // For the Worktable types, != compares references unless the type overloads it, so
                // assigning an equal but distinct instance still notifies.
                if (this.accessory != value)
                {
                    this.accessory = value;
                    this.OnPropertyChanged("Accessory");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate tube.
        /// </summary>
        /// <value>The plate tube.</value>
        public WorktableCommonObjectModel.Tube Tube
        {
            get
            {
                return this.tube;
            }

            set
            {
                if (this.tube != value)
                {
                    this.tube = value;
                    this.OnPropertyChanged("Tube");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the plate file.
        /// </summary>
        /// <value>The name of the plate file.</value>
        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                // A plain string, not derived from PlateFile. Changing it does not reload or clear
                // PlateFile.
                if (this.fileName != value)
                {
                    this.fileName = value;
                    this.OnPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate adapter.
        /// </summary>
        /// <value>The plate adapter.</value>
        public WorktableCommonObjectModel.Adapter PlateAdapter
        {
            get
            {
                return this.plateAdapter;
            }

            set
            {
                if (this.plateAdapter != value)
                {
                    this.plateAdapter = value;
                    this.OnPropertyChanged("PlateAdapter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the plate.
        /// </summary>
        /// <value>The plate.</value>
        public WorktableCommonObjectModel.Plate Plate
        {
            get
            {
                return this.plate;
            }

            set
            {
                // Reference comparison, as for Accessory. Assigning null while a plate is set
                // raises Plate.
                if (this.plate != value)
                {
                    this.plate = value;
                    this.OnPropertyChanged("Plate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the plate details.
        /// </summary>
        /// <value>The proeprty is used to store the plate information.</value>
        [XmlIgnore]
        public PlateFile PlateFile
        {
            // XmlIgnore keeps PlateFile out of XML output, so after deserialization it is null
            // until set again.
            get
            {
                return this.plateFile;
            }

            set
            {
                if (this.plateFile != value)
                {
                    this.plateFile = value;
                    this.OnPropertyChanged("PlateFile");
                }
            }
        }

        /// <summary>
        /// Gets the blocked positions.
        /// </summary>
        /// <value>The positions blocked for the sample.</value>
        public List<Position> BlockedPositions
        {
            // The list cannot be replaced. Adding or removing items raises no property change,
            // since List<T> has no change notification. XmlSerializer can still fill this get-only
            // list on read by calling Add on the existing instance.
            get
            {
                return this.blockedPositions;
            }
        }

        /// <summary>
        /// Gets or sets the use cooling block.
        /// </summary>
        /// <value>Indicates that the plate has to be placed in the cooling block.</value>
        public bool UseCoolingBlock
        {
            get
            {
                return this.useCoolingBlock;
            }

            set
            {
                // Only a change raises UseCoolingBlock, so bindings refresh once per actual
                // toggle.
                if (this.useCoolingBlock != value)
                {
                    this.useCoolingBlock = value;
                    this.OnPropertyChanged("UseCoolingBlock");
                }
            }
        }
        /// <summary>
        /// Gets or sets the plate id for which the qdef should be executed.
        /// </summary>
        /// <value>Indicates the plate id for which the qdef has to be created.</value>
        public string PlateIdForQDef
        {
            get
            {
                return this.plateIdForQDef;
            }

            set
            {
                // Any string is accepted, and no check against PlateId is made.
                if (this.plateIdForQDef != value)
                {
                    this.plateIdForQDef = value;
                    this.OnPropertyChanged("PlateIdForQDef");
                }
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
  /// <summary>
  /// This Class denotes a Labware.
  /// </summary>
  [Serializable]
  [HasSelfValidation]
  public class LabwareTO : ObjectModelBase
  {
    #region Data Members

    /// <summary>
    /// Instance variable name denotes the name of the Labware.
    /// </summary>
    private string name;

    /// <summary>
    /// Instance variable displayName denotes the definition name of the Labware.
    /// </summary>
    private string displayName;

    /// <summary>
    /// Lab Id of the Labware
    /// </summary>
    private string labwareId;

    /// <summary>
    /// Represents the shape of the labware
    /// </summary>
    private DraviTec.Common.ObjectModel.Worktable.PlateShape shape;

    /// <summary>
    /// Instance variable labwareNeedsAdapter denotes whether the Labware needs an adapter or not.
    /// </summary>
    private bool labwareNeedsAdapter;

    /// <summary>
    /// Instance variable labwareNeedsAdapter denotes whether the Labware needs an adapter or not for tube.
    /// </summary>
    private bool labwareNeedsAdapterForTube;

    /// <summary>
    /// Instance variable capacity denotes the capacity of the Labware.
    /// </summary>
    private double capacity;

    /// <summary>
    /// Collection of bytes for a BitmapImage used to display the labware image.
    /// </summary>
    private List<byte> labwareImage;

    /// <summary>
    /// Represents the accessory for the labware
    /// </summary>
    private Accessory accessory;

    /// <summary>
    /// Represents the selected tube for the labware instance
    /// </summary>
    private Tube selectedTube;

    /// <summary>
    /// Represents the selected adapter for the labware instance
    /// </summary>
    private Adapter selectedadapter;

    /// <summary>
    /// The list of positions of the labware.
    /// </summary>
    private RalsatraObservableList<LiquidContainer> positionList;

    /// <summary>
    /// Instance Variable for the name of the current adapter
    /// </summary>
    private string adapterName;

    /// <summary>
    /// Ralsatra material number of a labware type
    /// </summary>
    private string ralsatraMaterialNumber;

    #endregion

    #region C'tor

    /// <summary>
    /// Constructor for the LabwareTO class.
    /// </summary>
    public LabwareTO()
    {
      labwareImage = new List<byte>();
      this.positionList = new RalsatraObservableList<LiquidContainer>();
    }
    #endregion

    /// <summary>
    /// Gets the Labware image.
    /// </summary>
    /// <value>The panel image.</value>
    public List<byte> LabwareImage
    {
      get
      {
        return labwareImage;
      }
    }

    /// <summary>
    /// Gets or sets the labware lab id.
    /// </summary>
    /// <value>Labware LabId.</value>
    public string LabwareId
    {
      get
      {
        return labwareId;
      }
      set
      {
        if (this.labwareId != value)
        {
          this.labwareId = value;
          OnPropertyChanged("LabwareId");
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether labware needs adapter for tube.
    /// </summary>
    /// <value>The true or false.</value>
    public bool LabwareNeedsAdapterForTube
    {
      get
      {
        return this.labwareNeedsAdapterForTube;
      }
      set
      {
        if (this.labwareNeedsAdapterForTube != value)
        {
          this.labwareNeedsAdapterForTube = value;
          OnPropertyChanged("LabwareNeedsAdapterForTube");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Labware's name.
    /// </summary>
    /// <value>The Labware's name.</value>
    public string LabwareName
    {
      get
      {
        return name;
      }
      set
      {
        if (this.name != value)
        {
          this.name = value;
          OnPropertyChanged("LabwareName");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Labware's Display name.
    /// </summary>
    /// <value>The Labware's Display name.</value>
    public string DisplayName
    {
      get
      {
        return displayName;
      }
      set
      {
        if (this.displayName != value)
        {
          this.displayName = value;
          OnPropertyChanged("Name");
        }
      }
    }

    /// <summary>
    /// Gets or sets the value to represent the adapter name.
    /// </summary>
    /// <value>The name of the adapter.</value>
    public string AdapterName
    {
      get
      {
        return this.adapterName;
      }
      set
      {
        if (this.adapterName != value)
        {
          this.adapterName = value;
          OnPropertyChanged("AdapterName");
        }
      }
    }

    /// <summary>
    /// Gets the list of positions of the labware.
    /// </summary>
    /// <value>
    /// List of positions of the labware.
    /// </value>
    public RalsatraObservableList<LiquidContainer> Positions
    {
      get { return this.positionList; }
    }

    /// <summary>
    /// Gets or sets the shape of the Labware.
    /// </summary>
    /// <value>The shape of the Labware.</value>
    public DraviTec.Common.ObjectModel.Worktable.PlateShape Shape
    {
      get
      {
        return shape;
      }
      set
      {
        if (this.shape != value)
        {
          this.shape = value;
          OnPropertyChanged("Shape");
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether Labware needs adapter.
    /// </summary>
    /// <value>The true or false.</value>
    public bool LabwareNeedsAdapter
    {
      get
      {
        return this.labwareNeedsAdapter;
      }
      set
      {
        if (this.labwareNeedsAdapter != value)
        {
          this.labwareNeedsAdapter = value;
          OnPropertyChanged("LabwareNeedsAdapter");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Labware's Capacity.
    /// </summary>
    /// <value>The Labware's Capacity.</value>
    public double Capacity
    {
      get
      {
        return capacity;
      }
      set
      {
        if (this.capacity != value)
        {
          this.capacity = value;
          OnPropertyChanged("Capacity");
        }
      }
    }

    /// <summary>
    /// Gets or sets the tube.
    /// </summary>
    /// <value>The Tube.</value>
    public Tube SelectedTube
    {
      get
      {
        return this.selectedTube;
      }
      set
      {
        if (!ReferenceEquals(this.selectedTube, value))
        {
          this.selectedTube = value;
          this.OnPropertyChanged("SelectedTube");
        }
      }
    }

    /// <summary>
    /// Gets or sets the selected adapter.
    /// </summary>
    /// <value>
    /// The Adapter.
    /// </value>
    public Adapter SelectedAdapter
    {
      get
      {
        return this.selectedadapter;
      }
      set
      {
        if (!ReferenceEquals(this.selectedadapter, value))
        {
          this.selectedadapter = value;
          this.OnPropertyChanged("SelectedAdapter");
        }
      }
    }

    /// <summary>
    /// Represents the accessory associated with the labware
    /// </summary>
    public Accessory Accessory
    {
      get
      {
        return this.accessory;
      }
      set
      {
        if (!ReferenceEquals(this.accessory, value))
        {
          this.accessory = value;
          this.OnPropertyChanged("Accessory");
        }
      }
    }

    /// <summary>
    /// Gets or sets the ralsatra material number.
    /// </summary>
    /// <value>The ralsatra material number.</value>
    public string RalsatraMaterialNumber
    {
      get
      {
        return this.ralsatraMaterialNumber;
      }
      set
      {
        if (this.ralsatraMaterialNumber != value)
        {
          this.ralsatraMaterialNumber = value;
          OnPropertyChanged("RalsatraMaterialNumber");
        }
      }
    }
  }
}

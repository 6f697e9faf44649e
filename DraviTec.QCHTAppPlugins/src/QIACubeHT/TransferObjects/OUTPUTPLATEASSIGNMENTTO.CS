using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
  /// <summary>
  /// Represents a Output Plate Assignment
  /// </summary>
  [Serializable]
  [HasSelfValidation]
  public class OutputPlateAssignmentTO : ObjectModelBase
  {
    #region Data Members

    /// <summary>
    /// Indicates weather the assignment to the output plate is valid for the elution.
    ///   True if valid.
    /// </summary>
    bool isAssignmentValid;

    /// <summary>
    /// The value to indicate the state of the remove button
    /// </summary>
    bool isRemoveAssignmentEnabled;

    /// <summary>
    /// The plate available on the worktable
    /// </summary>
    Plate plate;

    /// <summary>
    /// Represents the output plate file
    /// </summary>
    PlateFile outputPlateFile;

    /// <summary>
    /// Represents the list of OutputPlateItemTO for the Current Plate
    /// </summary>
    private RalsatraObservableList<OutputPlateItemTO> outputPlateItemLists;

    /// <summary>
    /// Represents the list of items to be diplayed in OutputPlate.
    /// This list property is set based on the selected plate tab
    /// </summary>
    private RalsatraObservableList<OutputPlateItemTO> currentPlateItemLists;

    #endregion

    #region C'tor

    /// <summary>
    /// Constructor of OutputPlateAssignmentTO class.
    /// </summary>
    public OutputPlateAssignmentTO()
    {
      this.outputPlateItemLists = new RalsatraObservableList<OutputPlateItemTO>();
      this.currentPlateItemLists = new RalsatraObservableList<OutputPlateItemTO>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the OutputPlateFile
    /// </summary>
    public PlateFile OutputPlateFile
    {
      get
      {
        return this.outputPlateFile;
      }
      set
      {
        if (!ReferenceEquals(this.outputPlateFile, value))
        {
          this.outputPlateFile = value;
          this.OnPropertyChanged("OutputPlateFile");
        }
      }
    }

    /// <summary>
    /// The list of items in output plate.
    /// </summary>
    public RalsatraObservableList<OutputPlateItemTO> OutputPlateItemLists
    {
      get
      {
        return this.outputPlateItemLists;
      }
    }

    /// <summary>
    /// The list of items in output plate.
    /// </summary>
    public RalsatraObservableList<OutputPlateItemTO> CurrentPlateItemLists
    {
      get
      {
        return this.currentPlateItemLists;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is remove assignment enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if is remove assignment enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsRemoveAssignmentEnabled
    {
      get
      {
        return this.isRemoveAssignmentEnabled;
      }
      set
      {
        if (this.isRemoveAssignmentEnabled != value)
        {
          this.isRemoveAssignmentEnabled = value;
          this.OnPropertyChanged("IsRemoveAssignmentEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is assignment valid.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is assignment valid; otherwise, <c>false</c>.
    /// </value>
    public bool IsAssignmentValid
    {
      get
      {
        return this.isAssignmentValid;
      }
      set
      {
        if (this.isAssignmentValid != value)
        {
          this.isAssignmentValid = value;
          this.OnPropertyChanged("IsAssignmentValid");
        }
      }
    }

    /// <summary>
    /// The plate available on the worktable
    /// </summary>
    public Plate Plate
    {
      get
      {
        return plate;
      }
      set
      {
        if (!ReferenceEquals(this.plate, value))
        {
          this.plate = value;
          base.OnPropertyChanged("Plate");
        }
      }
    }
    #endregion

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    public OutputPlateAssignmentTO DeepClone()
    {
      return (OutputPlateAssignmentTO) this.Clone();
    }

    /// <summary>
    /// Performs a deep clone of the object without the persistence information.
    /// </summary>
    /// <returns>
    /// a deep clone of the object
    /// </returns>
    public OutputPlateAssignmentTO DeepCloneWithoutPersistenceInformation()
    {
      return (OutputPlateAssignmentTO) base.CloneWithoutPersistenceInformation();
    }
  }
}

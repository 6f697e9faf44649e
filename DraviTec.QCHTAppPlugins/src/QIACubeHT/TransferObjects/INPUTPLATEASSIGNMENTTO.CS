using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
  /// <summary>
  /// This class represent all the details of the input plate details
  /// </summary>
  [Serializable]
  [HasSelfValidation]
  public class InputPlateAssignmentTO : ObjectModelBase
  {
    #region Data Members

    readonly RalsatraObservableList<SampleTO> selectedCells;

    /// <summary>
    /// List of samples for particular input labware
    /// </summary>
    private IRalsatraObservableList<SampleTO> samples;

    /// <summary>
    /// List of sample data from the worklist
    /// </summary>
    private RalsatraObservableList<SampleTO> worksamplelist;

    /// <summary>
    /// List of sample data from the current sample list
    /// </summary>
    private RalsatraObservableList<SampleTO> currentSamplelist;

    /// <summary>
    /// Plate for the input labware in processes
    /// </summary>
    private Plate plate;

    private bool isAssignEnabled;

    private bool isWarningVisible;

    /// <summary>
    /// willl set validation rquired for assign or not.
    /// </summary>
    private bool isValidationRequired;

    #endregion

    public InputPlateAssignmentTO()
    {
      this.isWarningVisible = true;
      this.samples = new RalsatraObservableList<SampleTO>();
      this.worksamplelist = new RalsatraObservableList<SampleTO>();
      this.currentSamplelist = new RalsatraObservableList<SampleTO>();
      this.selectedCells = new RalsatraObservableList<SampleTO>();
    }

    public bool IsWarningVisible
    {
      get
      {
        return this.isWarningVisible;
      }
      set
      {
        if (this.isWarningVisible != value)
        {
          this.isWarningVisible = value;
          base.OnPropertyChanged("IsWarningVisible");
        }
      }
    }

    #region Properties

    /// <summary>
    /// Sample selected from input plate diagram
    /// </summary>
    public RalsatraObservableList<SampleTO> SelectedCells
    {
      get { return this.selectedCells; }
    }

    /// <summary>
    /// Gets or sets validation required will required for true or false.
    /// </summary>
    /// <value>The validation required.</value>
    public bool IsValidationRequired
    {
      get
      {
        return this.isValidationRequired;
      }

      set
      {
        this.isValidationRequired = value;
        base.OnPropertyChanged("IsValidationRequired");
      }
    }

    /// <summary>
    /// list of samples in the plate
    /// </summary>
    public IRalsatraObservableList<SampleTO> Samples
    {
      get
      {
        return this.samples;
      }
    }

    /// <summary>
    /// Represents the plate for the labware in process
    /// </summary>
    public Plate Plate
    {
      get
      {
        return this.plate;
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

    /// <summary>
    /// Represents the available worklist sample list
    /// </summary>
    public RalsatraObservableList<SampleTO> WorklistSampleList
    {
      get { return this.worksamplelist; }
    }

    /// <summary>
    /// Represents the available current sample list
    /// </summary>
    public RalsatraObservableList<SampleTO> CurrentSampleList
    {
      get { return this.currentSamplelist; }
    }

    /// <summary>
    /// Gets or sets the is assign enabled.
    /// </summary>
    /// <value>The is assign enabled.</value>
    public bool IsAssignEnabled
    {
      get { return this.isAssignEnabled; }
      set
      {
        this.isAssignEnabled = value;
        this.OnPropertyChanged("IsAssignEnabled");
        this.OnPropertyChanged("IsExportAssignmentEnabled");
      }
    }
    #endregion

    public InputPlateAssignmentTO DeepClone()
    {
      return (InputPlateAssignmentTO) this.Clone();
    }

    /// <summary>
    /// Performs a deep clone of the object without the persistence information.
    /// </summary>
    /// <returns>
    /// a deep clone of the object
    /// </returns>
    public InputPlateAssignmentTO DeepCloneWithoutPersistenceInformation()
    {
      return (InputPlateAssignmentTO) base.CloneWithoutPersistenceInformation();
    }
  }
}

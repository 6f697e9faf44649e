/*
 * Moves kit and runscript setup between the assay model held in _qiacubeHTAssay and a SetupTO used
 * by the setup screen, and rebuilds the default plates when the runscript changes. LoadSetupTO
 * builds a TO from the assay, falling back to kit configuration values, and writes it straight
 * back through UpdateSetupTO while events are unsubscribed. LoadKit refreshes a TO after a kit
 * choice and also ends in UpdateSetupTO, the method that copies TO fields into the assay. Every
 * method here that changes the assay first checks IsExecutionStarted and does nothing once a run
 * has started. Kit lists, kit files and tool tips come from the config data service, by kit index
 * or product number.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
    using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
    using InterceptionExtension = Microsoft.Practices.Unity.InterceptionExtension;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.ServiceModel;
    using System.Windows;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using DraviTec.CoreApp.Infrastructure.Services;

    using DraviTec.Common.ObjectModel.Instrument;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;

    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [refresh plate selection].
        /// </summary>
        /// <value><c>true</c> if [refresh plate selection]; otherwise, <c>false</c>.</value>
        public bool RefreshPlateSelection
        {
            get
            {
                return _refreshPlateSelection;
            }

            // The setter only stores the value; UpdatePlatesForRunscript sets it to true once both
            // plates are rebuilt, and nothing in this part sets it back to false.
            set
            {
                if (_refreshPlateSelection != value)
                {
                    _refreshPlateSelection = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is plate selected cells clear.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is plate selected cells clear; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlateSelectedCellsClear
        {
            get
            {
                return _isPlateSelectedCellsClear;
            }

            set
            {
                if (IsPlateSelectedCellsClear != value)
                {
                    _isPlateSelectedCellsClear = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default input plate.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is default input plate; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultInputLabware
        {
            get
            {
                return _isDefaultInputLabware;
            }

            set
            {
                if (IsDefaultInputLabware != value)
                {
                    _isDefaultInputLabware = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether Output Sockets has A1 or A2.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is Output Sockets A1; otherwise, <c>false</c>.
        /// </value>
        public bool IsFilterOutputSocket
        {
            get
            {
                // Reads the flag that LoadKit and UpdateSetupTO derive from the selected
                // runscript: true only when its OutputSocket is SocketPosition.A1, false when no
                // runscript is selected or it names another socket.
                return _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1;

            }
        }
   #endregion

        /// <summary>
        /// Validates Instrument - Compatible or Incompatible
        /// </summary>
        public bool ValidateInstrument()
        {
            // A kit not restricted to instruments is valid on any instrument. A restricted kit
            // passes only when one of its compatible instruments has exactly the serial number of
            // the instrument the data service reports, so an empty compatible list fails.
            if (KitConfiguration.RestrictedToInstrument)
            {
                return KitConfiguration.CompatibleInstruments.Any(i => i.SerialNumber == _dataService.Instrument.SerialNumber);
            }

            return true;
        }

        /// <summary>
        /// Load SetupTO
        /// </summary>
        /// <returns>SetupTO</returns>
        [InterceptionExtension.Tag("ServiceCall")]
        public SetupTO LoadSetupTO()
        {
            SetupTO setupTO = null;

            // Once a run has started, the setup is frozen and callers get null instead of a TO, so
            // they must handle a null result.
            if (_qiacubeHTAssay.IsExecutionStarted)
            {
                return setupTO;
            }

            // Unsubscribe events in order to aviod unexpected events from overriding the loaded setup values
            UnsubscribeEvents();

            //  Load SetupTO
            setupTO = new SetupTO();

            setupTO.SelectedUsedKit = _qiacubeHTAssay.KitConfiguration.Name;

            //Available Kit Configurations
            RalsatraObservableList<string> kitConfigurations = _configDataService.GiveKitConfigurations();

            if (kitConfigurations != null)
            {
                setupTO.AvailableKits.AddRange(kitConfigurations);
            }

            if (setupTO.SelectedUsedKit != null)
            {
                // Manual has no kit file, so only a named kit found in the list is loaded, by its
                // raw position in AvailableKits; LoadKit instead subtracts one when Manual is in
                // the list.
                if (setupTO.SelectedUsedKit != QIACubeHTConstants.Manual && setupTO.AvailableKits.IndexOf(setupTO.SelectedUsedKit) >= 0)
                {
                    LoadKitConfigFile(setupTO.AvailableKits.IndexOf(setupTO.SelectedUsedKit));
                }
            }

            // Each value prefers what the assay already holds and falls back to the kit
            // configuration only when the assay value is empty and a configuration exists. For
            // example, an assay with no material number under a kit whose product number is set
            // shows that product number.
            if (String.IsNullOrEmpty(_qiacubeHTAssay.MaterialNumber) && KitConfiguration != null)
            {
                setupTO.MaterialNumber = KitConfiguration.ProductNumber;
            }
            else
            {
                setupTO.MaterialNumber = _qiacubeHTAssay.MaterialNumber;
            }

            if (String.IsNullOrEmpty(_qiacubeHTAssay.SampleOutput) && KitConfiguration != null)
            {
                setupTO.SampleOutput = KitConfiguration.SampleOutput;
            }
            else
            {
                setupTO.SampleOutput = _qiacubeHTAssay.SampleOutput;
            }

            if (String.IsNullOrEmpty(_qiacubeHTAssay.SampleOutput) && KitConfiguration != null)
            {
                setupTO.KitInformation = KitConfiguration.KitInformation;
            }
            else
            {
                setupTO.KitInformation = _qiacubeHTAssay.KitInformation;
            }

            // Expiry date and lot number have no kit fallback and are copied as stored.
            setupTO.KitExpiryDate = _qiacubeHTAssay.KitExpiryDate;
            setupTO.KitLotNumber = _qiacubeHTAssay.KitLotNumber;

            //Runscript
            setupTO.SelectedSampleType = _qiacubeHTAssay.SampleType;
            setupTO.SelectedPretreatment = _qiacubeHTAssay.Pretreatment;

            // Runscript and options are filled only when a kit configuration exists; otherwise
            // SelectedRunScript stays as the new TO left it.
            if (KitConfiguration != null)
            {
                LoadRunscriptForSetup(setupTO);

                if (setupTO.SelectedRunScript != null && setupTO.SelectedRunScript.Name != QIACubeHTConstants.Manual)
                {
                    setupTO.OptionalStep.Clear();
                    setupTO.OptionalStep.AddRange(_qiacubeHTAssay.OptionalSteps);
                    setupTO.UseAdvancedOptions = _qiacubeHTAssay.UseAdvancedOptions;
                    setupTO.AdvancedOptions = setupTO.SelectedRunScript.AdvancedOptions.DeepClone();

                    // The runscript's advanced options, cloned onto the TO, are overlaid with the
                    // assay's saved values only where the runscript defines a non-null default; an
                    // option the runscript leaves null stays null and is later skipped by
                    // UpdateSetupTO. IsTopElute has no null state and is always copied.
                    if (setupTO.AdvancedOptions != null)
                    {
                        if (setupTO.AdvancedOptions.DefaultTotalElutionVolume != null)
                        {
                            setupTO.AdvancedOptions.DefaultTotalElutionVolume = _qiacubeHTAssay.TotalElutionVolume;
                        }

                        if (setupTO.AdvancedOptions.DefaultVacuumIntensity != null)
                        {
                            setupTO.AdvancedOptions.DefaultVacuumIntensity = _qiacubeHTAssay.VacuumIntensity;
                        }

                        if (setupTO.AdvancedOptions.DefaultVacuumTime != null)
                        {
                            setupTO.AdvancedOptions.DefaultVacuumTime = _qiacubeHTAssay.VacuumTime;
                        }

                        if (setupTO.AdvancedOptions.DefaultElutionSteps != null)
                        {
                            setupTO.AdvancedOptions.DefaultElutionSteps = _qiacubeHTAssay.ElutionSteps;
                        }

                        setupTO.AdvancedOptions.IsTopElute = _qiacubeHTAssay.IsTopElute;
                    }
                }
            }

            //Update QIACubeHTAssay - needs to persist the setup value if load 
            UpdateSetupTO(setupTO);

            //Subscribe events after setup value loaded
            SubscribeEvents();

            // By the time the TO is returned, the assay already holds its values, because
            // UpdateSetupTO ran before events were subscribed again.
            return setupTO;
        }

        /// <summary>
        /// Loads the runscript for setup.
        /// </summary>
        /// <param name="setupTO">The setup to.</param>
        private void LoadRunscriptForSetup(SetupTO setupTO)
        {
            // Leaves SelectedRunScript untouched when no runscript of the kit has the assay's
            // runscript name; with duplicate names the first match is chosen.
            if (KitConfiguration.Runscript.Any(r => r.Name == _qiacubeHTAssay.Runscript))
            {
                setupTO.SelectedRunScript = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
            }
        }

        /// <summary>
        /// Loads the kit.
        /// </summary>
        /// <param name="setupTO">The setup to.</param>
        public void LoadKit(SetupTO setupTO)
        {
            // Does nothing after execution has started, leaving the passed TO unchanged.
            if (!_qiacubeHTAssay.IsExecutionStarted)
            {
                setupTO.SelectedUsedKit = _qiacubeHTAssay.KitConfiguration.Name;

                RalsatraObservableList<string> kitConfigurations = _configDataService.GiveKitConfigurations();

                // Kits are added only to an empty list, so calling this repeatedly on the same TO
                // does not duplicate entries; a list already filled is kept even if the config
                // service now reports different kits.
                if (kitConfigurations != null && setupTO.AvailableKits.Count == 0)
                {
                    setupTO.AvailableKits.AddRange(kitConfigurations);
                }

                if (setupTO.SelectedUsedKit != null)
                {
                    if (setupTO.SelectedUsedKit != QIACubeHTConstants.Manual)
                    {
                        if (setupTO.AvailableKits.IndexOf(setupTO.SelectedUsedKit) >= 0)
                        {
                            // When the list also holds Manual, the index passed to the config
                            // service is one less than the position in AvailableKits. For example,
                            // with AvailableKits Manual, KitA, KitB and KitB selected, IndexOf
                            // gives 2 and LoadKitConfigFile(1) is called.
                            if (setupTO.AvailableKits.Contains(QIACubeHTConstants.Manual))
                            {
                                LoadKitConfigFile(setupTO.AvailableKits.IndexOf(setupTO.SelectedUsedKit) - 1);
                            }
                            else
                            {
                                LoadKitConfigFile(setupTO.AvailableKits.IndexOf(setupTO.SelectedUsedKit));
                            }
                        }

                        // The flag comes from the runscript already selected on the TO, false when
                        // none is selected; UpdateSetupTO at the end recomputes the same flag from
                        // the same runscript.
                        if (setupTO.SelectedRunScript != null && setupTO.SelectedRunScript.OutputSocket == SocketPosition.A1)
                        {
                            _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1 = true;
                        }
                        else
                        {
                            _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1 = false;
                        }
                    }
                }

                // Copying the assay's values into the TO means UpdateSetupTO below writes those
                // same values back rather than whatever the TO held.
                setupTO.MaterialNumber = _qiacubeHTAssay.MaterialNumber;
                setupTO.KitExpiryDate = _qiacubeHTAssay.KitExpiryDate;
                setupTO.KitLotNumber = _qiacubeHTAssay.KitLotNumber;
                setupTO.KitInformation = _qiacubeHTAssay.KitInformation;

                UpdateSetupTO(setupTO);
            }
        }

        /// <summary>
        /// Load KitConfig File
        /// </summary>
        /// <param name="productNumber">The product number.</param>
        [InterceptionExtension.Tag("ServiceCall")]
        public string LoadKitConfigFile(string productNumber)
        {
            // Returns the config data service's result unchanged; the ServiceCall tag lets Unity
            // interception policies that match on this tag wrap the call.
            return _configDataService.LoadKitConfigFile(productNumber);
        }

        /// <summary>
        /// Load Tool Tip
        /// </summary>
        /// <param name="kitFile">The kit file.</param>
        [InterceptionExtension.Tag("ServiceCall")]
        public string LoadToolTip(string kitFile)
        {
            // Pure delegation to the config data service for the tool tip text of the given kit
            // file.
            return _configDataService.LoadToolTip(kitFile);
        }
       
        /// <summary>
        /// Call PlateSelection PlateController UpdatePlatesForRunscript method 
        /// </summary>
        [InterceptionExtension.Tag("ServiceCall")]
        public void UpdatePlatesForRunscript()
        {
            // No plate changes are made once execution has started.
            if (_qiacubeHTAssay.IsExecutionStarted)
            {
                return;
            }

            PlateSelectionTO plateSelectionTO = new PlateSelectionTO();
            
            // Both plates, the auto-define flag and the sample and reaction lists are reset first,
            // so the defaults below start from an empty layout rather than the previous
            // runscript's plates.
            _qiacubeHTAssay.InputPlateDetails.Plate = new Plate();
            
            _qiacubeHTAssay.OutputPlateDetails.Plate = new Plate();

            _qiacubeHTAssay.InputPlateDetails.IsAutoDefineSamples = false;
            
            _qiacubeHTAssay.QGAssay.SampleList.Clear();
            
            _qiacubeHTAssay.QGAssay.ReactionList.Clear();
            // The default input plate is chosen on the TO and saved to the assay, and the samples
            // are then built from that same selected input plate.
            PopulateDefaultInputPlate(plateSelectionTO);
            
            SaveInputPlateInAssaySetup(plateSelectionTO);

            IRalsatraObservableList<SampleTO> samples = LoadSampleTOList(plateSelectionTO.SelectedInputPlate);
            plateSelectionTO.SampleList.AddRange(samples);
            
            _qiacubeHTAssay.OutputPlateDetails.Plate = new Plate();
            
            // The output plate follows the same pattern as the input plate: default chosen on the
            // TO, then saved to the assay.
            PopulateDefaultOutputPlate(plateSelectionTO);
            
            SaveOutputPlateInAssaySetup(plateSelectionTO);
            // LoadedPlateSelectionTO is rebuilt after both saves, and RefreshPlateSelection is
            // raised to true for whoever watches it.
            LoadedPlateSelectionTO = LoadPlateSelection();            
            RefreshPlateSelection = true;
        }      
        
        /// <summary>
        /// Update Setup and Kit Configuration value to QIACubeHT model and trigger XML generations
        /// </summary>
        /// <param name="setupTO">Setup TO</param>
        [InterceptionExtension.Tag("ServiceCall")]
        public void UpdateSetupTO(SetupTO setupTO)
        {
            // Writes nothing once execution has started, so the setup screen cannot change a
            // running assay.
            if (_qiacubeHTAssay.IsExecutionStarted)
            {
                return;
            }

            _qiacubeHTAssay.KitConfiguration.Name = setupTO.SelectedUsedKit;
            _qiacubeHTAssay.MaterialNumber = setupTO.MaterialNumber;
            _qiacubeHTAssay.KitExpiryDate = setupTO.KitExpiryDate;
            _qiacubeHTAssay.KitLotNumber = setupTO.KitLotNumber;
            // The Manual choice is stored as an empty string, so the assay never holds the Manual
            // marker for sample type or pretreatment.
            _qiacubeHTAssay.SampleType = setupTO.SelectedSampleType == QIACubeHTConstants.Manual ? string.Empty : setupTO.SelectedSampleType;
            _qiacubeHTAssay.Pretreatment = setupTO.SelectedPretreatment == QIACubeHTConstants.Manual ? string.Empty : setupTO.SelectedPretreatment; 
            _qiacubeHTAssay.SampleOutput = setupTO.SampleOutput;
            _qiacubeHTAssay.IsAdvancedOptionModified = setupTO.IsAdvancedOptionModified;

            // Kit information always comes from the kit configuration, or is empty when there is
            // none; the TO's KitInformation is not written to the assay.
            _qiacubeHTAssay.KitInformation = this.KitConfiguration != null ? this.KitConfiguration.KitInformation : String.Empty;
                        
            // Switching from one named runscript to another clears the saved optional steps.
            if (!String.IsNullOrEmpty(_qiacubeHTAssay.Runscript) &&
                setupTO.SelectedRunScript != null &&
                setupTO.SelectedRunScript.Name != _qiacubeHTAssay.Runscript)
            {
                _qiacubeHTAssay.OptionalSteps.Clear();
            }
       
            // A real runscript stores its name and code and reloads the plate selection; Manual or
            // no runscript clears both. ResetAdvancedOptions below looks its runscript up by this
            // stored name, so this assignment must come first.
            if (setupTO.SelectedRunScript != null && setupTO.SelectedRunScript.Name != QIACubeHTConstants.Manual)
            {
                _qiacubeHTAssay.Runscript = setupTO.SelectedRunScript.Name;
                _qiacubeHTAssay.RunscriptCode = setupTO.SelectedRunScript.RunscriptCode;
                LoadedPlateSelectionTO = LoadPlateSelection();
            }
            else
            {
                _qiacubeHTAssay.Runscript = string.Empty;
                _qiacubeHTAssay.RunscriptCode = string.Empty;
            }

            // The assay's optional steps are replaced wholesale by the TO's list.
            _qiacubeHTAssay.OptionalSteps.Clear();
            _qiacubeHTAssay.OptionalSteps.AddRange(setupTO.OptionalStep);

            // Each step's CheckedByDefault is copied from the first TO step with the same
            // UniqueId; since every item was just added from that list a match exists, and with
            // duplicate ids all of them take the first one's value.
            foreach (OptionalStep item in _qiacubeHTAssay.OptionalSteps)
            {
                item.CheckedByDefault = setupTO.OptionalStep.Where(x => x.UniqueId == item.UniqueId).FirstOrDefault().CheckedByDefault;
            }

            //Advanced options
            _qiacubeHTAssay.UseAdvancedOptions = setupTO.UseAdvancedOptions;
            // ResetAdvancedOptions may first overwrite the TO's values with the runscript
            // defaults, so the assay receives either the user's values or the defaults. For
            // example, with UseAdvancedOptions false, a TO vacuum time of 300 and a runscript
            // default of 120, both the TO and the assay end with 120.
            if (setupTO.AdvancedOptions != null)
            {
                ResetAdvancedOptions(setupTO);

                // Only non-null options are copied, each cast from its nullable form to the
                // assay's type; a null option leaves the assay's previous value in place.
                if (setupTO.AdvancedOptions.DefaultTotalElutionVolume != null)
                {
                    _qiacubeHTAssay.TotalElutionVolume = (double)setupTO.AdvancedOptions.DefaultTotalElutionVolume;
                }

                if (setupTO.AdvancedOptions.DefaultVacuumIntensity != null)
                {
                    _qiacubeHTAssay.VacuumIntensity = (double)setupTO.AdvancedOptions.DefaultVacuumIntensity;
                }

                if (setupTO.AdvancedOptions.DefaultVacuumTime != null)
                {
                    _qiacubeHTAssay.VacuumTime = (long)setupTO.AdvancedOptions.DefaultVacuumTime;
                }

                if (setupTO.AdvancedOptions.DefaultElutionSteps != null)
                {
                    _qiacubeHTAssay.ElutionSteps = (int)setupTO.AdvancedOptions.DefaultElutionSteps;
                }

                _qiacubeHTAssay.IsTopElute = setupTO.AdvancedOptions.IsTopElute;
            }

            // The output socket flag is recomputed on every update and is false when no runscript
            // is selected.
            if (setupTO.SelectedRunScript != null && setupTO.SelectedRunScript.OutputSocket == SocketPosition.A1)
            {
                    _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1 = true;
            }
            else
            {
                _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1 = false;
            }
        }

        /// <summary>
        /// Restore the advanced options from setupTO
        /// </summary>
        /// <param name="setupTO">The setup to.</param>
        private void ResetAdvancedOptions(SetupTO setupTO)
        {
            if (_qiacubeHTAssay.IsExecutionStarted)
            {
                return;
            }

            // With advanced options in use, the user's values on the TO are kept. Otherwise the TO
            // is overwritten in place, so the caller's TO also ends up showing the runscript
            // defaults.
            if (!setupTO.UseAdvancedOptions)
            {
                var newRunScript = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
                // Nothing changes when no kit runscript has the assay's runscript name or it
                // defines no advanced options; each option the runscript leaves null keeps the
                // TO's current value.
                if (newRunScript != null && newRunScript.AdvancedOptions != null)
                {
                    if (newRunScript.AdvancedOptions.DefaultTotalElutionVolume != null)
                    {
                        setupTO.AdvancedOptions.DefaultTotalElutionVolume = (double)newRunScript.AdvancedOptions.DefaultTotalElutionVolume;
                    }

                    if (newRunScript.AdvancedOptions.DefaultVacuumIntensity != null)
                    {
                        setupTO.AdvancedOptions.DefaultVacuumIntensity = (double)newRunScript.AdvancedOptions.DefaultVacuumIntensity;
                    }

                    if (newRunScript.AdvancedOptions.DefaultVacuumTime != null)
                    {
                        setupTO.AdvancedOptions.DefaultVacuumTime = (long)newRunScript.AdvancedOptions.DefaultVacuumTime;
                    }

                    if (newRunScript.AdvancedOptions.DefaultElutionSteps != null)
                    {
                        setupTO.AdvancedOptions.DefaultElutionSteps = (int)newRunScript.AdvancedOptions.DefaultElutionSteps;
                    }

                    setupTO.AdvancedOptions.IsTopElute = newRunScript.AdvancedOptions.IsTopElute;
                }                
            }
        }

        /// <summary>
        /// Loads the kit config file.
        /// </summary>
        /// <param name="index">The index.</param>
        [InterceptionExtension.Tag("ServiceCall")]
        public void LoadKitConfigFile(int index)
        {
            // Passes the index straight to the config data service; callers decide whether to
            // offset it for a Manual entry, as LoadKit does.
            _configDataService.LoadKitConfigFile(index);
        }
    }
}

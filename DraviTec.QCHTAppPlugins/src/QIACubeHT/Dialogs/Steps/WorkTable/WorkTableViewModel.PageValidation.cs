/*
 * Decides whether the work table wizard page is valid and, when it is, pushes the work table state
 * to the controller and saves it; it also fills calibration records for the page's calibration
 * lists. CheckValidation does real checks only while the experiment is stopped. In that case it
 * requires every loaded socket to hold a tube-type or add-on adapter, copies tip, waste bottle and
 * tip chute figures to the controller, then saves the run configuration and the work table. The
 * two helpers each fill one CalibrationWorkTableTO and one CalibrationWorkList and append them
 * together, so the two lists grow in step.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        /// <summary>
        /// Always true, so the wizard may jump to this page without passing through earlier pages
        /// first.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the StepLabel value of page.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // The step label is the page's DisplayName.
                return this.DisplayName;
            }
        }

       /// <summary>
        /// Worktable page validations
        /// </summary>
        /// <param name="results">Validation results</param>
        [SelfValidation]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            MessageId = "results",
            Justification = "CN : Validation results not required")]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "BM : required")]
        public void CheckValidation(ValidationResults results)
        {
            // The passed-in results object is replaced by a new local one, so nothing reaches the
            // caller through it; the outcome is reported only through IsPageValid.
            results = new ValidationResults();

            // Outside the Stopped status the page is treated as valid with no checks and nothing
            // saved.
            if (this.Controller.ExperimentStatus == ExperimentStatus.Stopped)
            {
                // A disabled page never blocks the wizard.
                if (!IsPageEnabled)
                {
                    IsPageValid = true;
                    return;
                }

                if (this.IsPageEnabled && this.Controller.IsWorktableInvalid)
                {
                    this.IsPageValid = false;
                    return;
                }

                // An enabled page whose view is disabled is invalid, unless a work table
                // calibration is under way.
                if (!this.IsViewEnabled && this.IsPageEnabled && !this.isCalibrateWorktable)
                {
                    this.IsPageValid = false;
                    return;
                }

                if (this.IsPageEnabled && this.Worktable != null)
                {
                    // All over an empty sequence is true, so a work table with no loaded sockets
                    // passes. For example, loaded sockets holding Tube and an add-on adapter give
                    // true; one loaded socket with any other non-add-on adapter gives false, and
                    // nothing below is saved.
                    this.isWellPositionIndependant =
                        this.Worktable.Sockets.Where(obj => obj.IsLoaded)
                        .All(obj => ((AdapterTO)obj.AdapterTO).Name == Constants.InformationPage.Tube
                        || ((AdapterTO)obj.AdapterTO).Name == Constants.InformationPage.Tube2
                        || ((AdapterTO)obj.AdapterTO).IsAddOnAdapter);
                }
                else if (this.IsPageEnabled && this.Worktable == null)
                {
                    // An enabled page with no work table is invalid.
                    this.isWellPositionIndependant = false;
                }
                else
                {
                    this.isWellPositionIndependant = true;
                }

                this.IsPageValid = this.isWellPositionIndependant;

                if (this.IsPageValid)
                {
                    // Takes the first tip rack among all sockets named Tip; if none exists, the
                    // controller's tip counts keep their previous values.
                    var tip = this.Worktable.Sockets.Where(obj => (obj.Name == Constants.InformationPage.Tip)).SelectMany(obj => ((AdapterTO)obj.AdapterTO).TipRackTO).FirstOrDefault();

                    if (tip != null)
                    {
                        this.Controller.AvailableTips = tip.AvailableTipCount;
                        this.Controller.RequiredTips = tip.RequiredTipCount;
                    }

                    if (this.worktableSettings != null)
                    {
                        // Runs before worktableSetup is assigned to the settings, so the saved run
                        // configuration carries the setup built by this call.
                        this.TransformIntoWorktableSetup();
                        var wasteBottlesoket = this.Worktable.Sockets.Where(obj => (obj.Name == Constants.InformationPage.WasteBottles)).FirstOrDefault();
                        // The waste bottle figures come from the first WasteBottleTO entry of the
                        // first socket named WasteBottles.
                        worktableSettings.WasteBottle = new WasteBottle() { RequiredVolume = wasteBottlesoket.WasteBottleTO.FirstOrDefault().RequiredVolume, LiquidVolume = wasteBottlesoket.WasteBottleTO.FirstOrDefault().CurrentWasteVolume, TotalCapacity = wasteBottlesoket.WasteBottleTO.FirstOrDefault().WasteBottleCapacity };
                        var tipChuteSocket = this.Worktable.Sockets.Where(obj => (obj.Name == Constants.InformationPage.TipChute)).FirstOrDefault();
                        // The tip chute status is the loaded flag of the first socket named
                        // TipChute.
                        this.Controller.TipChuteStatus = tipChuteSocket.IsLoaded;
                        this.worktableSettings.WorktableSetup = this.worktableSetup;
                        // The run configuration is saved only when worktableSettings exists; the
                        // work table itself is saved on every valid pass.
                        this.Controller.SaveRunConfiguration(worktableSettings);
                    }

                    this.Controller.SaveOrUpdateWorkTable(this.Worktable);
                }
            }
            else
            {
                // Any status other than Stopped takes this branch.
                this.isWellPositionIndependant = true;
                this.IsPageValid = this.isWellPositionIndependant;
            }
        }

        /// <summary>
        /// Fills a calibration record for a socket whose adapter carries a plate. The labware type
        /// is still set to the Plate constant, and the labware ID and name come from the adapter's
        /// first plate entry.
        /// </summary>
        private void GetAdapterDetailsForTube(CalibrationWorkTableTO calibrationWorkTableTO, CalibrationWorkList calibrationworklist, WorkTableTO worktableInformation, ICoreEngineLabwareManagementProxy coreEngineInstrumentProxy, string socketValue)
        {
            calibrationWorkTableTO.SelectedLabwareType = Constants.InformationPage.Plate;
            calibrationWorkTableTO.CoolingBlockRequired = worktableInformation.SelectedSocket.IsCoolingBlockSupported;
            calibrationWorkTableTO.LabwareID =
                worktableInformation.SelectedSocket.AdapterTO.PlateTO.Select(tx => tx.PlateId).FirstOrDefault();
            calibrationWorkTableTO.AdapterID = worktableInformation.SelectedSocket.AdapterTO.AdapterId;
            calibrationWorkTableTO.AdapterName = worktableInformation.SelectedSocket.AdapterTO.Name;
            calibrationWorkTableTO.LabwareName = worktableInformation.SelectedSocket.AdapterTO.PlateTO[0].Name;
            calibrationWorkTableTO.CalibrateWorkTablePosition = socketValue;
            calibrationWorkTableTO.WorkTableTO = worktableInformation;
            // With no adapterPlate, both height calibration options are off.
            calibrationWorkTableTO.AllowHeightCalibration = this.adapterPlate != null && this.adapterPlate.AllowHeightCalibration;
            calibrationWorkTableTO.AllowAutomaticHeightCalibration = this.adapterPlate != null ? this.adapterPlate.AllowAutomaticHeightCalibration : false;
            // The proxy is cast to ILabwareManagement so the adapter's image can be read from the
            // database by the ID set just above.
            var adapter = ((ILabwareManagement)coreEngineInstrumentProxy).GetAdapterFromDB(calibrationWorkTableTO.AdapterID);
            calibrationWorkTableTO.AdapterImage.AddRange(adapter.Image);
            calibrationworklist.LabwareID = worktableInformation.SelectedSocket.AdapterTO.PlateTO.Select(ty => ty.PlateId).FirstOrDefault();
            calibrationworklist.AdapterID = worktableInformation.SelectedSocket.AdapterTO.AdapterId;
            // Both lists get exactly one entry per call, so an entry at the same index in each
            // list describes the same socket.
            this.CalibrationWorkTableTOList.Add(calibrationWorkTableTO);
            this.CalibrationWorkList.Add(calibrationworklist);
        }

        /// <summary>
        /// Fills a calibration record for a plate placed directly in the socket. With no adapter,
        /// the adapter name is the Adapter constant and the adapter ID is empty in both records.
        /// </summary>
        private void GetPlateDetails(CalibrationWorkTableTO calibrationWorkTableTO, CalibrationWorkList calibrationworklist, WorkTableTO worktableInformation, string socketValue)
        {
            calibrationWorkTableTO.SelectedLabwareType = Constants.InformationPage.Plate;
            calibrationWorkTableTO.CoolingBlockRequired = worktableInformation.SelectedSocket.IsCoolingBlockSupported;
            calibrationWorkTableTO.AdapterName = Constants.InformationPage.Adapter;
            calibrationWorkTableTO.AdapterID = string.Empty;
            calibrationWorkTableTO.LabwareID =
                worktableInformation.SelectedSocket.PlateTO.Select(tz => tz.PlateId).FirstOrDefault();
            // The name comes from index 0, while the ID comes from FirstOrDefault over the same
            // plate list.
            calibrationWorkTableTO.LabwareName = worktableInformation.SelectedSocket.PlateTO[0].Name;
            calibrationWorkTableTO.CalibrateWorkTablePosition = socketValue;
            calibrationWorkTableTO.WorkTableTO = worktableInformation;
            calibrationWorkTableTO.AllowHeightCalibration = this.adapterPlate != null && this.adapterPlate.AllowHeightCalibration;
            calibrationWorkTableTO.AllowAutomaticHeightCalibration = this.adapterPlate != null ? this.adapterPlate.AllowAutomaticHeightCalibration : false;
            calibrationworklist.LabwareID = worktableInformation.SelectedSocket.PlateTO.Select(ua => ua.PlateId).FirstOrDefault();
            calibrationworklist.AdapterID = string.Empty;

            // Appended in the same order as in GetAdapterDetailsForTube, so the two lists stay
            // index-aligned.
            this.CalibrationWorkTableTOList.Add(calibrationWorkTableTO);
            this.CalibrationWorkList.Add(calibrationworklist);
        }
    }
}

/*
 * Builds the report data for a run from the shared qiaCubeHTAssay state: a well map of the output
 * plate with result legends, a two-column list of run tasks, and a general-information record with
 * plate IDs, timings, kit data and compact lists of positions. PopulateOutputPlateForReports first
 * adds an Empty entry for every output well, then ApplyLegend overwrites entries by well label,
 * first for sample results and then for affected positions. GetFormattedPositions and
 * EmptyPositions both walk the output wells column by column and use SetEmptyPosition to merge
 * consecutive wells into ranges. FillGeneralInformation may generate missing plate IDs and store
 * them back on the assay, so later calls reuse them.
 */
using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.CoreApp.Infrastructure.ReportGeneration;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.ReportTO;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

    /// <summary>
    /// QIACubeHT controller holds all the properties of QIACube HT
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "GeneExpressionController is coupled with 83 diffent types. Decresse class coupling.")]
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Populates the output plate for reports.
        /// </summary>
        /// <param name="wellTargetSummaryTO">Tells the well Target TO.</param>
        /// <param name="payload">Tells the ReportGeneration worker param.</param>
        /// <returns>Outputs the max rows and columns values.</returns>
        public Tuple<int, int> PopulateOutputPlateForReports(WellTargetSummaryTO wellTargetSummaryTO, ReportGenerationWorkerParameter payload)
        {
            ////Get max Rows and columns of the output plate
            var maxRows = this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.Select(content => content.Position.Row).Max();
            // The maximum row and column are taken over the wells actually on the plate; if the
            // plate has no wells, LINQ Max throws here before any entry is added.
            var maxColumns = this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.Select(content => content.Position.Column).Max();

            ////Populate empty wells for the output plate
            foreach (var content in this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells)
            {
                // Every well gets a placeholder entry, so ApplyLegend later only has to find and
                // relabel an entry rather than create one.
                var wellTargetTO = new WellTargetTO();
                wellTargetTO.Legend = OrderType.Empty;
                wellTargetTO.WellPosition = content.Position;

                // Entries are appended to whatever the summary already holds; ApplyLegend relabels
                // only the first entry with a matching label.
                wellTargetSummaryTO.WellTargetSummary.Add(wellTargetTO);
            }

            // Without a payload every well stays Empty, but the plate dimensions are still
            // returned.
            if (payload != null)
            {
                ////Populate wells with test legends
                foreach (var sampleInformation in payload.SampleInformationList)
                {
                    // The sample's Output value is used as the well label to match, and its Status
                    // string selects the legend.
                    this.ApplyLegend(wellTargetSummaryTO, sampleInformation.Output, sampleInformation.Status);
                }

                ////Get the list of affected positions (where sample cannot be run or reach optimal EG content per bucket or EP delivery)
                var wellsNotUsedForReports = PositionsNotUsedForReports();
                // Affected positions are applied after the sample legends, so a well in both sets
                // ends up marked as an affected position.
                foreach (var item in wellsNotUsedForReports)
                {
                    // Labels are trimmed here because ApplyLegend matches labels exactly.
                    this.ApplyLegend(wellTargetSummaryTO, item.Trim(), DraviTec.Resources.SampleStatus.AFFECTEDPOSITIONS);
                }
            }

            // Item1 is the highest row number and Item2 the highest column number found on the
            // output plate.
            return new Tuple<int, int>(maxRows, maxColumns);
        }

        /// <summary>
        /// Applies the legend.
        /// </summary>
        /// <param name="wellTargetSummaryTO">Transfer Object well target.</param>
        /// <param name="label">Label of the legend.</param>
        /// <param name="order">Specifies the order type.</param>
        public void ApplyLegend(WellTargetSummaryTO wellTargetSummaryTO, string label, string order)
        {
            // A missing label or status makes the call a no-op, so any legend already on the well
            // is kept.
            if (string.IsNullOrEmpty(label) || string.IsNullOrEmpty(order))
            {
                return;
            }

            OrderType legend = OrderType.Empty;
            // A status that matches none of the cases leaves legend as Empty, and the matching
            // well is then reset to Empty, replacing any earlier legend.
            switch (order)
            {
                case DraviTec.Resources.SampleStatus.AFFECTEDPOSITIONS:
                    legend = OrderType.AffectedPositions;
                    break;
                case DraviTec.Resources.SampleStatus.NEGATIVE:
                    legend = OrderType.Negative;
                    break;
                case DraviTec.Resources.SampleStatus.VALID:
                    legend = OrderType.Valid;
                    break;
                case DraviTec.Resources.SampleStatus.HIGH_SVIC:
                    legend = OrderType.HighSvic;
                    break;
                case DraviTec.Resources.SampleStatus.POSITIVE:
                    legend = OrderType.Positive;
                    break;
            }

            // Matching is an exact, case-sensitive comparison with the well's label; a label with
            // no matching well is ignored without error.
            var wellTargets = wellTargetSummaryTO.WellTargetSummary.Where(w => w.WellPosition.Label == label).FirstOrDefault();
            if (wellTargets != null)
            {
                wellTargets.Legend = legend;
            }
        }

        /// <summary>
        /// Maps the waste status.
        /// </summary>
        /// <param name="wasteBottleStatus">The waste bottle status.</param>
        /// <returns>returns status.</returns>
        private string MapWasteStatus(WasteBottleStatus wasteBottleStatus)
        {
            // Maps the bottle state to the action text shown to the user: AVAILABLE, EMPTY and any
            // unlisted value give REPLACE, FULL gives EMPTY, and UNAVAILABLE gives UNAVAILABLE.
            switch (wasteBottleStatus)
            {
                case WasteBottleStatus.AVAILABLE: return DraviTec.Resources.HomePage.REPLACE;
                case WasteBottleStatus.EMPTY: return DraviTec.Resources.HomePage.REPLACE;
                case WasteBottleStatus.FULL: return DraviTec.Resources.HomePage.EMPTY;
                case WasteBottleStatus.UNAVAILABLE: return DraviTec.Resources.HomePage.UNAVAILABLE;
                default: return DraviTec.Resources.HomePage.REPLACE;
            }
        }

        /// <summary>
        /// Fills the run information.
        /// </summary>
        /// <param name="payLoad">The report ParameterTO.</param>
        /// <param name="taskDetails">Tells the execution task details.</param>
        private void FillRunInformation(ReportGenerationWorkerParameter payLoad, List<TaskTO> taskDetails)
        {
            RunInformationTO runInformation = new RunInformationTO();
            List<string> tempRunTasks = new List<string>();

            foreach (TaskTO task in taskDetails)
            {
                tempRunTasks.Add(task.DisplayName);
            }

            // firstHalf is the count rounded up, so the left column gets the extra task when the
            // count is odd.
            int firstHalf;
            if (tempRunTasks.Count % 2 == 0)
            {
                firstHalf = tempRunTasks.Count / 2;
            }
            else
            {
                firstHalf = (tempRunTasks.Count / 2) + 1;
            }

            // Example with 5 tasks A to E: firstHalf is 3, giving rows "1.A" with "4.D", "2.B"
            // with "5.E", and "3.C" with no second task.
            for (int i = 0; i < firstHalf; i++)
            {
                RunTaskTO runTaskTO = new RunTaskTO();
                runTaskTO.FirstHalfTask = (i + 1) + "." + tempRunTasks[i];
                // The bound check leaves SecondHalfTask unset on the last row when the count is
                // odd.
                if (tempRunTasks.Count > i + firstHalf)
                {
                    runTaskTO.SecondHalfTask = (i + 1 + firstHalf) + "." + tempRunTasks[i + firstHalf];
                }

                runInformation.RunTasks.Add(runTaskTO);
            }

            // An empty task list still adds one RunInformationTO, with no rows in it.
            payLoad.RunInformationList.Add(runInformation);
        }

        /// <summary>
        /// Fills the general information.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.DateTime.ToString(System.String)", Justification = "CN: Required")]
        private void FillGeneralInformation(ReportGenerationWorkerParameter payLoad)
        {
            // The zero span is replaced only when both timestamps exist; the Duration field below
            // checks the same condition and shows an empty string otherwise.
            TimeSpan timeSpan = new TimeSpan();
            if (this.qiaCubeHTAssay.RunInformation.CompletionTime != null &&
                  this.qiaCubeHTAssay.RunInformation.StartTime != null)
            {
                timeSpan = this.qiaCubeHTAssay.RunInformation.CompletionTime.Value - this.qiaCubeHTAssay.RunInformation.StartTime.Value;
            }

            // A plate ID is generated only when none is set and an instrument is known; it is
            // written back to the assay, so it stays fixed across later report calls.
            if (string.IsNullOrEmpty(this.qiaCubeHTAssay.InputPlateDetails.PlateIdForQDef) && this.globalVariableService.Instrument != null)
            {
                this.qiaCubeHTAssay.InputPlateDetails.PlateIdForQDef = this.globalVariableService.Instrument.SerialNumber + "-" + DateTime.Now.ToString(Constants.DateTimeFormatForPlateId, CultureInfo.InvariantCulture);
            }

            if (string.IsNullOrEmpty(this.qiaCubeHTAssay.OutputPlateDetails.PlateIdForQDef) && this.globalVariableService.Instrument != null)
            {
                // The output plate timestamp is taken one second later than the current time, so
                // the two IDs generated in the same call carry different times.
                this.qiaCubeHTAssay.OutputPlateDetails.PlateIdForQDef = this.globalVariableService.Instrument.SerialNumber + "-" + DateTime.Now.AddSeconds(1).ToString(Constants.DateTimeFormatForPlateId, CultureInfo.InvariantCulture);
            }

            // Duration uses the hh specifier, which shows only the hours part of the span, so
            // whole days are not shown. ImagePaddingLeft is 0pt for plates with more than 96 wells
            // and 72pt otherwise. IsRecommendedByRalsatra is true only when neither the advanced
            // options nor the plate-assignment warning flag is set.
            payLoad.GeneralInformationList.Add(new GeneralInformationTO()
            {
                FirstName = this.qiaCubeHTAssay.RunInformation.FirstName,
                LastName = this.qiaCubeHTAssay.RunInformation.LastName,
                UserName = this.qiaCubeHTAssay.RunInformation.UserId,
                ExperimentFile = this.ExperimentFile,
                OutputPlateFile = this.qiaCubeHTAssay.OutputPlateDetails.OutputPlateFileName,
                Instrument = this.qiaCubeHTAssay.RunInformation.SerialNumber,
                PipettorHeadId = this.qiaCubeHTAssay.RunInformation.PipettorHeadId,
                StartDate = this.qiaCubeHTAssay.RunInformation.StartTime.HasValue ? this.qiaCubeHTAssay.RunInformation.StartTime.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty,
                EndDate = this.qiaCubeHTAssay.RunInformation.CompletionTime.HasValue ? this.qiaCubeHTAssay.RunInformation.CompletionTime.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty,
                Duration = this.qiaCubeHTAssay.RunInformation.CompletionTime != null &&
                           this.qiaCubeHTAssay.RunInformation.StartTime != null ? timeSpan.ToString("hh\\:mm\\:ss", System.Globalization.CultureInfo.CurrentCulture) : string.Empty,
                UserComment = this.qiaCubeHTAssay.RunInformation.Comment,
                KitName = this.qiaCubeHTAssay.KitConfiguration.Name,
                KitLotNumber = this.qiaCubeHTAssay.KitLotNumber,
                KitExpiryDate = this.qiaCubeHTAssay.KitExpiryDate != null ? this.qiaCubeHTAssay.KitExpiryDate.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern) : string.Empty,
                KitComment = this.qiaCubeHTAssay.KitInformation,
                Runscript = this.qiaCubeHTAssay.Runscript,
                SampleType = this.qiaCubeHTAssay.SampleType,
                Pretreatment = this.qiaCubeHTAssay.Pretreatment,
                InputPlateId = this.qiaCubeHTAssay.InputPlateDetails.PlateIdForQDef,
                OutputPlateId = this.qiaCubeHTAssay.OutputPlateDetails.PlateIdForQDef,
                PositionsNotUsed = this.PositionsNotUsed(),
                EmptyPosition = this.EmptyPositions(),
                IsRecommendedByRalsatra = !this.qiaCubeHTAssay.IsAdvancedOptionModified && !this.qiaCubeHTAssay.IsPlateAssignmentWarning,
                ImagePaddingLeft = this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.Count > 96 ? "0pt" : "72pt",
                IsLoadedOutputPlate = this.qiaCubeHTAssay.OutputPlateDetails.PlateFile != null || this.qiaCubeHTAssay.QGAssay.BlockedSampleList.Count > 0,
                VolumeCalibrationUpdatedOn = this.qiaCubeHTAssay.QGAssay.VolumeCalibrationUpdatedOn.HasValue
                                                ? this.qiaCubeHTAssay.QGAssay.VolumeCalibrationUpdatedOn.Value.ToShortDateString()
                                                : string.Empty
            });
        }

        /// <summary>
        /// Gets the formatted positions.
        /// </summary>
        /// <param name="affectedPositions">The affected positions.</param>
        /// <returns> returns affected positions.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM: required")]
        private string GetFormattedPositions(List<string> affectedPositions)
        {
            string affectedPositionString = string.Empty;
            string firstLabel = string.Empty;
            string lastLabel = string.Empty;

            List<LiquidContainer> sortedList = new List<LiquidContainer>();
            // Sorting by column and then by row makes ranges run down each column before moving to
            // the next column.
            sortedList = this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.OrderBy(n => n.Position.Column).ThenBy(n => n.Position.Row).ToList<LiquidContainer>();

            foreach (var content in sortedList)
            {
                // Each entry in the list is trimmed before comparison; wells whose label matches
                // one of them extend the current run of affected wells.
                if (affectedPositions.Any(s => s.Trim() == content.Position.Label))
                {
                    if (string.IsNullOrEmpty(firstLabel))
                    {
                        firstLabel = content.Position.Label;
                    }

                    lastLabel = content.Position.Label;
                }
                else
                {
                    // The first well that is not affected closes the open run and writes it out.
                    // Example with wells A1, B1, C1, D1 and affected A1, B1 and D1: C1 closes the
                    // run A1 to B1, and D1 is written as a single label at the end.
                    if (!string.IsNullOrEmpty(firstLabel))
                    {
                        affectedPositionString = SetEmptyPosition(affectedPositionString, firstLabel, lastLabel);
                        firstLabel = string.Empty;
                    }
                }
            }

            // Writes a run that reaches the last well, since no later unaffected well can close
            // it.
            if (!string.IsNullOrEmpty(lastLabel) && !string.IsNullOrEmpty(firstLabel))
            {
                affectedPositionString = SetEmptyPosition(affectedPositionString, firstLabel, lastLabel);
            }

            // Every range is written with a trailing COMMA, so the final separator is trimmed;
            // TrimEnd removes any of the separator's characters from the end.
            return affectedPositionString.TrimEnd(DraviTec.Resources.Seperators.COMMA.ToCharArray());
        }

        /// <summary>
        /// Populates the empty wells.
        /// </summary>
        /// <returns>Returns the empty wells in the input plate.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = " CN : Required for implementation.")]
        private string EmptyPositions()
        {
            string emptyPosition = string.Empty;
            string firstLabel = string.Empty;
            string lastLabel = string.Empty;
            List<LiquidContainer> sortedList = new List<LiquidContainer>();
            // This is the same column-then-row walk as GetFormattedPositions, but here a run is
            // made of wells that are neither filled nor a sample position.
            sortedList = this.qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.OrderBy(n => n.Position.Column).ThenBy(n => n.Position.Row).ToList<LiquidContainer>();
            List<Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position> samplePositions = new List<Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position>();
            // Sample positions come from the Sample-type positions of a loaded plate file; when
            // there is no plate file, they come from the source labels of the blocked samples;
            // otherwise the list stays empty and only well liquid counts as occupied.
            if (this.qiaCubeHTAssay.OutputPlateDetails.PlateFile != null)
            {
                samplePositions = this.qiaCubeHTAssay.OutputPlateDetails.PlateFile.PlateContent.Positions.Where(n => n.ContentType == PositionContentType.Sample).ToList();
            }
            else if (this.qiaCubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
            {
                IRalsatraObservableList<Sample> completeSampleList = this.qiaCubeHTAssay.QGAssay.BlockedSampleList;
                // Only the label is copied into each new Position, because only labels are
                // compared below.
                samplePositions = completeSampleList.Select(content => new Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position { Label = content.SourcePosition.Label }).ToList();
            }

            foreach (var content in sortedList)
            {
                // A well counts as occupied if it holds liquid or its label matches a sample
                // position; an occupied well closes any open run of empty wells.
                if (content.Liquid != null || samplePositions.Any(s => s.Label == content.Position.Label))
                {
                    if (!string.IsNullOrEmpty(firstLabel))
                    {
                        emptyPosition = SetEmptyPosition(emptyPosition, firstLabel, lastLabel);
                        firstLabel = string.Empty;
                    }
                }
                else
                {
                    // The first empty well after an occupied one starts a new run; lastLabel keeps
                    // moving forward while the run continues.
                    if (string.IsNullOrEmpty(firstLabel))
                    {
                        firstLabel = content.Position.Label;
                    }

                    lastLabel = content.Position.Label;
                }
            }

            // A run of empty wells at the end of the plate is written here, since no later
            // occupied well closes it.
            if (!string.IsNullOrEmpty(lastLabel) && !string.IsNullOrEmpty(firstLabel))
            {
                emptyPosition = SetEmptyPosition(emptyPosition, firstLabel, lastLabel);
            }

            // An empty string results when every well is occupied.
            return emptyPosition.TrimEnd(DraviTec.Resources.Seperators.COMMA.ToCharArray());
        }

        /// <summary>
        /// Sets the empty position.
        /// </summary>
        /// <param name="emptyPosition">empty position that need to be set.</param>
        /// <param name="firstLabel">First label.</param>
        /// <param name="lastLabel">Last label.</param>
        /// <returns>Returns empty position.</returns>
        private static string SetEmptyPosition(string emptyPosition, string firstLabel, string lastLabel)
        {
            // A run of more than one well is written as first and last label joined by the PERIOD
            // separator; a single-well run is written as its label alone; each entry ends with
            // COMMA for the caller to trim.
            if (firstLabel != lastLabel)
            {
                emptyPosition = emptyPosition + (firstLabel + DraviTec.Resources.Seperators.PERIOD) + lastLabel + DraviTec.Resources.Seperators.COMMA;
            }
            else
            {
                emptyPosition = emptyPosition + firstLabel + DraviTec.Resources.Seperators.COMMA;
            }

            return emptyPosition;
        }
    }
}

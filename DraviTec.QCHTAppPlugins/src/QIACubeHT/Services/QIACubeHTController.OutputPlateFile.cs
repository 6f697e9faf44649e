/*
 * Builds the output plate file for an assay run from the controller's shared assay state, and
 * summarises or clears the pauses and socket exceptions recorded on that assay.
 * OutputPlateFileDetails fills in plate ids, reuses or creates the plate file and adds a
 * modification. It then calls PopulatePlateContent, which walks the output wells that have a
 * reaction and hands sample wells to PopulateSampleContent and PopulateImportedPlateFileDetails.
 * Each entry in _lstFaultyLiquids is written both as an issue of the output process log and as an
 * issue id on the positions it touches, so positions and log share the same Guid. Several steps
 * write back into _qiacubeHTAssay, such as plate ids and the output file name.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Ralsatra.ApplicationFramework.DataExchange;
    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using Ralsatra.ApplicationFramework.DataExchange.Services;
    using Ralsatra.ApplicationFramework.Foundation;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Experiment = DraviTec.CoreApp.ObjectModel.Experiments.Experiment;

    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Resets every pause and socket-exception record kept on the assay, so
        /// NumberOfPausesAndExceptions returns an empty string until new ones are recorded; the
        /// reaction list is copied with ToList only to use ForEach, which sets each reaction's
        /// PausedLog to null.
        /// </summary>
        public void ClearPauseDuringRun()
        {
            _qiacubeHTAssay.QGAssay.PauseExceptions.Clear();
            _qiacubeHTAssay.SocketExceptionList.Clear();

            _qiacubeHTAssay.QGAssay.ReactionList.ToList().ForEach(r => r.PausedLog = null);
        }

        /// <summary>
        /// Every message starts with Tx75_1 and the first count. After a pause count the connector
        /// is Tx77_1 for more than one and Tx78_1 for exactly one; after a socket count the closing
        /// text is Tx76_3 for more than one and Tx76_4 for one, and a pause count alone closes with
        /// Tx76_1 or Tx76_2. For example, 2 pauses and 1 socket exception give Tx75_1 + "2" +
        /// Tx77_1 + "1" + Tx76_4, and both counts at zero give an empty string.
        /// </summary>
        public string NumberOfPausesAndExceptions()
        {
            // The combined branches cover every mix of pause and socket exception counts above
            // zero, so the single-kind messages below are used only when the other count is zero.
            if ((_qiacubeHTAssay.QGAssay.PauseExceptions.Count > 1) &&
                (_qiacubeHTAssay.SocketExceptionList.Count > 1))
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx77_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_3);
            }

            if ((_qiacubeHTAssay.QGAssay.PauseExceptions.Count == 1) &&
                (_qiacubeHTAssay.SocketExceptionList.Count == 1))
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx78_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_4);
            }

            if ((_qiacubeHTAssay.QGAssay.PauseExceptions.Count > 1) &&
                (_qiacubeHTAssay.SocketExceptionList.Count == 1))
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx77_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_4);
            }

            if ((_qiacubeHTAssay.QGAssay.PauseExceptions.Count == 1) &&
                (_qiacubeHTAssay.SocketExceptionList.Count > 1))
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx78_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_3);
            }

            if (_qiacubeHTAssay.QGAssay.PauseExceptions.Count > 1)
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx76_1);
            }

            if (_qiacubeHTAssay.QGAssay.PauseExceptions.Count == 1)
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.QGAssay.PauseExceptions.Count + Strings.Tx76_2);
            }

            if (_qiacubeHTAssay.SocketExceptionList.Count > 1)
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_3);
            }

            if (_qiacubeHTAssay.SocketExceptionList.Count == 1)
            {
                return (Strings.Tx75_1 + _qiacubeHTAssay.SocketExceptionList.Count + Strings.Tx76_4);
            }

            return string.Empty;
        }


        #region IQIACubeHTController Members
        /// <summary>
        /// Returns a plate file built from the current assay state; fileName is only stored on
        /// OutputPlateDetails, and SaveOutputPlateEvent is published with a null payload just
        /// before returning.
        /// </summary>
        public PlateFile OutputPlateFileDetails(List<TaskTO> taskDetails, string fileName, string comment)
        {
            PlateFile plateFile = new PlateFile();
            PopulateIssueList();

            // A missing plate id is made from the instrument serial number,
            // GlobalKeys.PlateIdFormat and the current time to the second with its offset; without
            // an instrument the id is left as it was.
            if (string.IsNullOrEmpty(_qiacubeHTAssay.InputPlateDetails.PlateIdForQDef))
            {
                if (_dataService.Instrument != null)
                {
                    _qiacubeHTAssay.InputPlateDetails.PlateIdForQDef = _dataService.Instrument.SerialNumber + GlobalKeys.PlateIdFormat + DateTime.Now.ToString("ddMMMyyyyHHmmsszzz", CultureInfo.InvariantCulture);
                }
            }

            if (string.IsNullOrEmpty(_qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef))
            {
                if (_dataService.Instrument != null)
                {
                    // The output id is stamped one second ahead, so when both ids are generated in
                    // the same call they still differ, e.g. an input stamp of 12:00:05 gives an
                    // output stamp of 12:00:06.
                    _qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef = _dataService.Instrument.SerialNumber + GlobalKeys.PlateIdFormat + DateTime.Now.AddSeconds(1).ToString("ddMMMyyyyHHmmsszzz", CultureInfo.InvariantCulture);
                }
            }

            _qiacubeHTAssay.OutputPlateDetails.OutputPlateFileName = fileName;

            // An existing output plate file is cloned and extended, keeping its id, description
            // and layout; only a new file takes these from the plate id, the comment or experiment
            // name, and PopulatePhysicalLayout.
            if (_qiacubeHTAssay.OutputPlateDetails.PlateFile != null)
            {
                plateFile = _qiacubeHTAssay.OutputPlateDetails.PlateFile.DeepClone();
            }
            else
            {
                plateFile.PlateId = _qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef.ToString();

                if (!string.IsNullOrEmpty(comment))
                {
                    plateFile.Description = comment;
                }
                else
                {
                    // Without a comment, the description falls back to the name of
                    // the experiment without its extension.
                    plateFile.Description = Path.GetFileNameWithoutExtension(_experiment.Name);
                }

                // PopulatePlateContent reads plateFile.PhysicalLayout.Layout, so the layout has to
                // be in place before that call.
                PopulatePhysicalLayout(plateFile);
            }

            // Copied back after either branch, so the assay records the id actually written to the
            // file.
            _qiacubeHTAssay.OutputPlateDetails.PlateId = plateFile.PlateId;

            Modification newModification = PopulateModification(comment);

            // The modification built from the comment is appended after any modifications the
            // cloned file already holds.
            plateFile.Modifications.Add(newModification);

            // Runs before the output log is added: without an input plate file it may add a
            // sample-preparation log to ProcessHistory, which then comes before the output log.
            PopulatePlateContent(plateFile, taskDetails);

            // The output log gets a new Guid as LogId and the run script as its name.
            ProcessLog outputPlateLog = new ProcessLog
            {
                Name = _qiacubeHTAssay.Runscript,
                LogId = Guid.NewGuid().ToString()
            };

            PopulateProcessLog(taskDetails, outputPlateLog);

            // Each faulty liquid becomes one issue whose IssueId is the tuple's Guid;
            // PopulatePlateContent added the same Guid to every affected position, which links
            // those positions to these issues.
            foreach (Tuple<Guid, List<DraviTec.Common.ObjectModel.Worktable.Position>, StatusMessage> issues in _lstFaultyLiquids)
            {
                var issue = new ProcessStepIssue
                {
                    IssueId = issues.Item1.ToString(),
                    TimeStamp = issues.Item3.Time,
                    Description = issues.Item3.RalsatraMessage.ToStringUI()
                };

                outputPlateLog.Issues.Add(issue);
            }

            ////add input plate history ..input processhistory should persist
            if (_qiacubeHTAssay.InputPlateDetails.PlateFile != null)
            {
                // Input plate logs go after whatever the file already holds and before the output
                // log, so the output log is always the last entry.
                foreach (ProcessLog log in _qiacubeHTAssay.InputPlateDetails.PlateFile.ProcessHistory)
                {
                    plateFile.ProcessHistory.Add(log);
                }
            }

            plateFile.ProcessHistory.Add(outputPlateLog);

            this.EventAggregator.GetEvent<SaveOutputPlateEvent>().Publish(null);
            return plateFile;
        }


        /// <summary>
        /// Adds one position per output well that has a reaction with the same label; wells without
        /// a reaction are left out. The id made here is both the LogId of the sample-preparation
        /// log and the process id in each sample origin that PopulateSampleContent writes for a run
        /// without an input plate file.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN:Required")]
        private void PopulatePlateContent(PlateFile plateFile, List<TaskTO> taskDetails)
        {
            Guid processLogId = Guid.NewGuid();
            string id = processLogId.ToString();
            // PhysicalLayout must already be set; its layout is passed to
            // PopulatePositionIndexLabel for every well.
            Ralsatra.ApplicationFramework.DataExchange.ObjectModel.LabwareLayout physicalLayout = plateFile.PhysicalLayout.Layout;
            // Existing content is kept, so a cloned file's positions stay and new ones are
            // appended.
            if (plateFile.PlateContent == null)
            {
                plateFile.PlateContent = new Ralsatra.ApplicationFramework.DataExchange.ObjectModel.PlateContent();
            }

            // Keeps only wells whose label matches some reaction, e.g. reactions at A1 and B1 keep
            // just wells A1 and B1.
            var wells = _qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(w => _qiacubeHTAssay.QGAssay.ReactionList.Any(r => r.Position.Label == w.Position.Label)).ToList();

            if (_qiacubeHTAssay.InputPlateDetails.PlateFile == null)
            {
                // The sample-preparation log is written only when there is no input plate file and
                // at least one reaction has both a cartridge path name and a cartridge guid.
                if (_qiacubeHTAssay.QGAssay.ReactionList.Any(r => !string.IsNullOrEmpty(r.CartridgeNameWithPath) && !string.IsNullOrEmpty(r.CartridgeGuid)))
                {
                    ProcessLog sampleLog = new ProcessLog { Name = GlobalKeys.SamplePreparation, LogId = id };
                    PopulateProcessLog(taskDetails, sampleLog);
                    plateFile.ProcessHistory.Add(sampleLog);
                }
            }

            foreach (LiquidContainer liquidContainer in wells)
            {
                Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position content = new Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position();

                PopulatePositionIndexLabel(physicalLayout, liquidContainer, content);


                // The well filter above guarantees a match here; if several reactions share a
                // label, the first one is used.
                Reaction reaction = _qiacubeHTAssay.QGAssay.ReactionList.Where(r => r.Position.Label == liquidContainer.Position.Label).FirstOrDefault();

                content.Content = new PositionContent();

                if (reaction != null)
                {
                    content.Content.ContentId = reaction.LiquidID;
                    //Fix: PE-0013301 - Output Plate file lists samples in wrong positions
                    content.Label = reaction.Position.Label;


                    // A plain substring test, so any LiquidID containing GlobalKeys.Sample counts
                    // as a sample; PopulateSampleContent may then replace ContentId with the input
                    // sample's name.
                    if (reaction.LiquidID.Contains(GlobalKeys.Sample))
                    {
                        PopulateSampleContent(content, reaction, id);
                    }

                    // Only these three liquid states map to a sample state; any other state leaves
                    // State as constructed.
                    if (reaction.State == LiquidState.BIOSAMPLE_LYSED)
                    {
                        content.Content.State = SampleState.Processed;
                    }
                    else if (reaction.State == LiquidState.BIOSAMPLE)
                    {
                        content.Content.State = SampleState.Unprocessed;
                    }
                    else if (reaction.State == LiquidState.CARRIER)
                    {
                        content.Content.State = SampleState.Carrier;
                    }



                    // The position collects the Guid of every faulty liquid whose position list
                    // contains its label, the same ids used for the output log's issues.
                    foreach (Tuple<Guid, List<DraviTec.Common.ObjectModel.Worktable.Position>, StatusMessage> issue in _lstFaultyLiquids.Where(p => p.Item2.Where(p1 => p1.Label == content.Label).Count() != 0))
                    {
                        content.Content.AddIssue(issue.Item1.ToString());
                    }

                    plateFile.PlateContent.Positions.Add(content);
                }
            }
        }

        /// <summary>
        /// Marks the position as a sample and finds the input sample by both name and label. It
        /// copies concentration, description, imported origins and targets, then appends a new
        /// origin and a kit id, so origins from the input plate file come first and the new origin
        /// last.
        /// </summary>
        private void PopulateSampleContent(Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position position, Reaction reaction, string processId)
        {
            position.Content.LiquidType = GlobalKeys.Sample;
            position.Content.OriginalLiquidType = GlobalKeys.Sample;

            Sample outputSample = reaction.Content as Sample;

            // With no Sample content or no matching input sample this stays null, and only the
            // liquid types, a partial origin and the kit id are written.
            Sample inputSample = null;
            if (outputSample != null)
            {
                inputSample = _qiacubeHTAssay.QGAssay.SampleList.Where(s => s.Name == outputSample.Name && s.Position.Label == outputSample.Position.Label).FirstOrDefault();
            }

            if (inputSample != null && inputSample.Concentration != null)
            {
                position.Content.Concentration = new Concentration(Convert.ToDouble(inputSample.Concentration.Value), "ÎĽg", Strings.Tx294_1);
            }

            if (inputSample != null)
            {
                position.Description = inputSample.Description;

                PopulateImportedPlateFileDetails(position, _qiacubeHTAssay.InputPlateDetails, inputSample);
            }

            SampleOrigin sampleOrigin = new SampleOrigin();

            //populate sample origin from Input plate details
            if (_qiacubeHTAssay.InputPlateDetails.PlateFile == null)
            {
                sampleOrigin.ProcessId = processId;
                sampleOrigin.PlateId = _qiacubeHTAssay.RunInformation.SerialNumber + GlobalKeys.PlateIdFormat + DateTime.Now.ToString("ddMMMyyyyHHmmsszzz", CultureInfo.InvariantCulture);
            }
            else
            {
                // With an input plate file the origin points at its plate id and the last log of
                // its history, which must therefore hold at least one log.
                sampleOrigin.PlateId = _qiacubeHTAssay.InputPlateDetails.PlateFile.PlateId;
                sampleOrigin.ProcessId = _qiacubeHTAssay.InputPlateDetails.PlateFile.ProcessHistory.Last().LogId;
            }

            // Overwritten for each sample, so InputPlateDetails.PlateId ends with the value from
            // the last sample processed.
            _qiacubeHTAssay.InputPlateDetails.PlateId = sampleOrigin.PlateId;
            if (inputSample != null)
            {
                sampleOrigin.ContentId = inputSample.Name;
                // Replaces the reaction's LiquidID set in PopulatePlateContent with the input
                // sample's name.
                position.Content.ContentId = inputSample.Name;
                sampleOrigin.PositionName = inputSample.Position.Label;
            }

            position.Content.Origins.Add(sampleOrigin);

            // Every sample position gets the assay's material number as a kit id.
            position.Content.KitIds.Add(new KitId { Id = _qiacubeHTAssay.MaterialNumber });
        }

        /// <summary>
        /// Copies origins and target ids from the input plate file's position whose label matches
        /// the sample's; with no input plate file or no matching label nothing is copied, and
        /// PlateContent must be set when a file exists.
        /// </summary>
        private void PopulateImportedPlateFileDetails(Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position position, PlateDetails inputDetails, Sample sample)
        {
            if (inputDetails.PlateFile != null)
            {
                Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position pos = inputDetails.PlateFile.PlateContent.Positions.Where(p => p.Label == sample.Position.Label).FirstOrDefault();

                if (pos != null)
                {
                    if (pos.Content.Origins != null)
                    {
                        foreach (SampleOrigin sampleOrigin in pos.Content.Origins)
                        {
                            position.Content.Origins.Add(sampleOrigin);
                        }
                    }

                    if (pos.Content.TargetIds != null)
                    {
                        foreach (TargetId target in pos.Content.TargetIds)
                        {
                            position.Content.TargetIds.Add(target);
                        }
                    }
                }
            }
        }
        #endregion
    }
}

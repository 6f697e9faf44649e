/*
 * Builds the text runscript for a run and answers questions about the selected kit runscript,
 * using shared state on QCHTWorkFlowController and KitConfiguration. PopulateRunscriptVariables
 * drives the build. It writes the sample, reaction and mapping sections into one StringBuilder
 * through the helper methods, then adds the optional-step and elution settings, then appends the
 * kit's script code. The result is stored on QCHTWorkFlowController.RunscriptCode and on
 * RunConfiguration.Runscript. The volume checks look up the same runscript by name, so
 * QCHTWorkFlowController.Runscript must be set before they are called. GetTipRackSocket separately
 * copies a worktable tip rack into a transfer object.
 */
using TipRack = DraviTec.Common.ObjectModel.Worktable.TipRack;
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.CoreApp.Controls.TransferObject;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Copy the corresponding worktable socket content to TipRackTO
        /// </summary>
        /// <param name="worktableSocket">WorktableSocket</param>
        /// <returns>TipRackTO</returns>
        public TipRackTO GetTipRackSocket(WorktableSocket worktableSocket)
        {
            // Each property is read from SocketContent cast to TipRack, so the socket must hold a
            // TipRack; any other content makes the cast throw InvalidCastException.
            var tipRack = new TipRackTO
                              {
                                  TipRackId = ((TipRack)worktableSocket.SocketContent).TipRackId,
                                  Name = ((TipRack)worktableSocket.SocketContent).Name,
                                  RequiredTipCount =((TipRack)worktableSocket.SocketContent).RequiredTipCount,
                                  TipId =((TipRack)worktableSocket.SocketContent).TipId,
                                  TipName =((TipRack)worktableSocket.SocketContent).TipName,
                                  Capacity = ((TipRack)worktableSocket.SocketContent).TipCapacity
                              };

            // Positions are copied through a conversion from Position to PositionTO, and the loop
            // below counts these PositionTO items rather than the rack's own list.
            tipRack.Positions.AddRange(((TipRack)worktableSocket.SocketContent).PositionList.Select<Position, PositionTO>(interp => interp).Select(interp => interp));

            //Get the count of available tips in the position
            foreach (var position in tipRack.Positions)
            {
                // Each position holding a tip adds one; for example, a rack where 90 positions
                // report IsTipAvailable raises AvailableTipCount by 90.
                if (position.IsTipAvailable)
                    tipRack.AvailableTipCount++;
            }

            return tipRack;
        }


        #region Populate Run Script


        /// <summary>
        /// Gets assigned sample position.
        /// </summary>
        /// <returns>List of Position</returns>
        public List<Position> FetchAssignedSamplePosition()
        {
            // Only samples with a negative RowID are returned; the runscript sections below use
            // the same RowID < 0 filter.
            return QCHTWorkFlowController.QGAssay.SampleList.Where(sample => sample.RowID<0).Select(sample => sample.Position).ToList();
        }

        /// <summary>
        /// Gets assigned Output position.
        /// </summary>
        /// <returns>List of Position</returns>
        public List<Position> FetchAssignedOutputPosition()
        {
            // Applies the same negative-RowID filter as for samples, here to the reaction list.
            return QCHTWorkFlowController.QGAssay.ReactionList.Where(reaction => reaction.RowID < 0).Select(reaction => reaction.Position).ToList();
        }

        /// <summary>
        /// Populate the Run script variables
        /// </summary>
        private void PopulateRunscriptVariables()
        {
            var stbvariables = new StringBuilder();
            // Nothing is built when no runscript name is selected, so RunscriptCode and
            // RunConfiguration keep their previous values.
            if (!string.IsNullOrEmpty(QCHTWorkFlowController.Runscript))
            {
                // Min throws InvalidOperationException on an empty SampleList, so at least one
                // sample must exist before a runscript is built.
                var offset = QCHTWorkFlowController.QGAssay.SampleList.Min(sample => sample.RowID);
                // Sample columns, reaction columns and mapping are written in this order, each
                // closed with "End" and followed by a blank line, before any variables or script
                // code.
                PopulateRunscriptSampleColumns(stbvariables, offset);
                stbvariables.AppendLine();
                PopulateRunscriptReactionColumns(stbvariables, offset);
                stbvariables.AppendLine();
                PopulateRunscriptSampleMapping(stbvariables, offset);
                stbvariables.AppendLine();

                foreach (OptionalStep optStep in QCHTWorkFlowController.OptionalSteps)
                {
                    // The value comes from CheckedByDefault, not from IsSelected; for example, a
                    // step with VariableName "X" that is checked by default writes the line
                    // X=TRUE.
                    string varCheckedByDefault = optStep.CheckedByDefault ? "TRUE" : "FALSE";
                    stbvariables.AppendLine(optStep.VariableName + "=" + varCheckedByDefault);
                }
                stbvariables.AppendLine();

                string varTopElute = QCHTWorkFlowController.IsTopElute ? "TRUE" : "FALSE";

                stbvariables.AppendLine(Labels.TOTAL_ELUTION_VOLUME + "=" + QCHTWorkFlowController.TotalElutionVolume);
                stbvariables.AppendLine(Labels.ELUTION_STEPS + "=" + QCHTWorkFlowController.ElutionSteps);
                stbvariables.AppendLine(Labels.VACUUM_INTENSITY + "=" + QCHTWorkFlowController.VacuumIntensity);
                stbvariables.AppendLine(Labels.VACUUM_TIME + "=" + QCHTWorkFlowController.VacuumTime);
                stbvariables.AppendLine(Labels.USE_TOPELUTE + "=" + varTopElute);
                stbvariables.AppendLine();

                // A kit runscript with the selected name must exist; otherwise FirstOrDefault
                // returns null and reading RunscriptCode throws NullReferenceException. The kit
                // code follows the generated variable block.
                stbvariables.Append(KitConfiguration.Runscript.Where(r => r.Name == QCHTWorkFlowController.Runscript).FirstOrDefault().RunscriptCode);
                QCHTWorkFlowController.RunscriptCode = stbvariables.ToString();

                // The generated text is kept both on the workflow controller and in the run
                // configuration, together with the selected runscript name.
                this.RunConfiguration.Runscript = new DraviTec.Common.ObjectModel.Worktable.Runscript() { Script = QCHTWorkFlowController.RunscriptCode, ScriptName = QCHTWorkFlowController.Runscript };
            }
        }

        /// <summary>
        /// Populate Runscript sample mapping
        /// </summary>
        /// <param name="runscriptString">Runscript</param>
        /// <param name="minRow">int minRow</param>
        private void PopulateRunscriptSampleMapping(StringBuilder runscriptString, int minRow)
        {
            // The mapping section is written only when at least one reaction exists.
            if (QCHTWorkFlowController.QGAssay.ReactionList.Count > 0)
            {
                runscriptString.AppendLine("Map_Samples");
                foreach (var item in QCHTWorkFlowController.QGAssay.SampleList.Where(sample => sample.RowID <0))
                {
                    // Pairs each negative-RowID sample with every reaction that shares its RowID;
                    // a sample with no matching reaction writes no line.
                    List<Reaction> list = QCHTWorkFlowController.QGAssay.ReactionList.Where(reaction => reaction.RowID == item.RowID).ToList();
                    foreach (Reaction reaction in list)
                    {
                        // For example, sample S1 with reactions R1 and R2, all on RowID -2, gives
                        // "  S1:Elut_Vol_R1=TRUE" and "  S1:Elut_Vol_R2=TRUE".
                        runscriptString.AppendLine("  " + item.LiquidID + ":Elut_Vol_" + reaction.LiquidID + "=TRUE");
                    }
                }
                // Removes only the last ':' that is directly followed by a line break anywhere in
                // the builder; when there is none, the text is left unchanged.
                runscriptString = this.RemoveLast(runscriptString, ":" + Environment.NewLine);
                runscriptString.AppendLine("End");
            }
        }

        /// <summary>
        /// Remove entry in run string.
        /// </summary>
        /// <param name="runscript">StringBuilder runscript</param>
        /// <param name="value">LastIndexOf of value to be removed</param>
        public StringBuilder RemoveLast(StringBuilder runscript, string value)
        {
            // The builder is edited in place and the same instance is returned, so an empty
            // builder or an unmatched value comes back untouched.
            if (runscript.Length < 1)
            {
                return runscript;
            }

            // The search is ordinal and ignores case, and only the last occurrence is removed; for
            // example, "A:B:C" with ":" becomes "A:BC".
            int index = runscript.ToString().LastIndexOf(value, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return runscript;
            }

            runscript.Remove(index, value.Length);
            return runscript;
        }

        /// <summary>
        /// Populate Runscript Reaction Columns
        /// </summary>
        /// <param name="runscriptString">StringBuilder runscriptString</param>
        /// <param name="minRow">int minRow</param>
        private void PopulateRunscriptReactionColumns(StringBuilder runscriptString, int minRow)
        {
            int offset = minRow;
            offset = QCHTWorkFlowController.QGAssay.ReactionList.Select(reaction => reaction.RowID).DefaultIfEmpty(minRow).Min();

            // The section is written only when reactions exist, with one N_<LiquidID>=TRUE line
            // for each reaction that has a negative RowID.
            if (QCHTWorkFlowController.QGAssay.ReactionList.Count > 0)
            {
                runscriptString.AppendLine("Reaction_Columns");
                foreach (var item in QCHTWorkFlowController.QGAssay.ReactionList.Where(reaction => reaction.RowID < 0))
                {
                    runscriptString.AppendLine("  N_" + item.LiquidID + "=TRUE");
                }
                // The search covers the whole builder passed in, not just this section, so the
                // removed ':' may come from earlier text.
                runscriptString = this.RemoveLast(runscriptString, ":");
                runscriptString.AppendLine("End");
            }
        }

        /// <summary>
        /// Populate Runscript Sample Columns
        /// </summary>
        /// <param name="runscriptString">StringBuilder runscriptString</param>
        /// <param name="minRow">int minRow</param>
        private void PopulateRunscriptSampleColumns(StringBuilder runscriptString, int minRow)
        {
            // One N_<LiquidID>=TRUE line is written for each negative-RowID sample; for example,
            // LiquidID 3 gives "  N_3=TRUE".
            if (QCHTWorkFlowController.QGAssay.SampleList.Count > 0)
            {
                runscriptString.AppendLine("Sample_Columns");
                foreach (var item in QCHTWorkFlowController.QGAssay.SampleList.Where(sample => sample.RowID  < 0))
                {
                    runscriptString.AppendLine("  N_" + item.LiquidID + "=TRUE");
                }
                // As for reactions, this removes the last ':' found anywhere in the builder.
                runscriptString = this.RemoveLast(runscriptString, ":");
                runscriptString.AppendLine("End");
            }
        }
        #endregion

        #region Check for required volume

        /// <summary>
        /// Gets waste bottle required volume.
        /// </summary>
        /// <returns>Return the waste bottle required volume</returns>
        [Tag("ServiceCall")]
        public double WasteBottleRequiredVolume()
        {
            double totalVolume = 0.0;
            // If no runscript matches the selected name, script is null and the queries below
            // throw.
            var script = KitConfiguration.Runscript.Where(r => r.Name == QCHTWorkFlowController.Runscript).FirstOrDefault();
            // The enabled and non-enabled lists split LiquidConsumption by whether a selected
            // optional step uses the same LiquidID. Both lists are summed, so every entry counts
            // exactly once, whatever is selected.
            var enabledstepVol = (from l in script.LiquidConsumption
                             where QCHTWorkFlowController.OptionalSteps.Any(o => o.IsSelected && o.LiquidID == l.LiquidID)
                                  select l).ToList();

            var nonenabledstepVol = (from l in script.LiquidConsumption
                                where !QCHTWorkFlowController.OptionalSteps.Any(o => o.IsSelected && o.LiquidID == l.LiquidID)
                                     select l).ToList();

            foreach (var item in enabledstepVol)
            {
                totalVolume = totalVolume + item.WasteVolumePerSample;
            }
            foreach (var item in nonenabledstepVol)
            {
                totalVolume = totalVolume + item.WasteVolumePerSample;
            }
            totalVolume = totalVolume + script.SampleInputVolume;
            // The per-sample waste is scaled by the reaction count; for example, waste volumes of
            // 100 and 200 plus an input volume of 50 across 3 reactions give (100 + 200 + 50) × 3
            // = 1050.
            return totalVolume * QCHTWorkFlowController.QGAssay.ReactionList.Count();
        }

        /// <summary>
        /// Gets kit reagent required volume.
        /// </summary>
        /// <returns>TRUE/FALSE</returns>
        [Tag("ServiceCall")]
        public bool IsReagentRequired()
        {
            // The runscript is looked up by name, as in WasteBottleRequiredVolume, so a missing
            // match throws when LiquidConsumption is read.
            var script = KitConfiguration.Runscript.Where(r => r.Name == QCHTWorkFlowController.Runscript).FirstOrDefault();
            // Returns true when the selected script lists any liquid consumption and false when
            // that list is empty.
            if (script.LiquidConsumption.Count != 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}

/*
 * Plans the reagent layout for a run and keeps the run's settings and pause entries.
 * CalculateLiquidVolumes fills a reagent list with the total volume of each liquid from the kit
 * configuration, scaled by the assay's reaction count, and then sorts it.
 * PopulateAdapterCombinations asks the instrument configuration proxy for adapter and trough
 * combinations and sorts the positions of each one. PlanElutionBuffer gives the elution buffer a
 * trough from a combination and removes that position from it. AddReagentSockets reads
 * Position.AdapterName from every reagent, so it needs each reagent to have a Position before it
 * runs.
 */
#region Using Directives

using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;

#endregion Using Directives

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Properties

        /// <summary>
        /// Gets / Sets Experiment Name.
        /// </summary>
        public string CurrentRunningExperimentName
        {
            get
            {
                return _currentRunningExperimentName;
            }
            set
            {
                // The setter stores the value only when it differs from the current one, which
                // leaves the stored value the same as a plain assignment would.
                if (_currentRunningExperimentName != value)
                {
                    _currentRunningExperimentName = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the reagents.
        /// </summary>
        /// <param name="elutionBuffer">The elution buffer.</param>
        /// <param name="allliquids">The allliquids.</param>
        /// <param name="combination">The combination.</param>
        /// <returns>Returns true if liquid is added else false.</returns>
        private static bool PlanElutionBuffer(LiquidConsumption elutionBuffer, List<Reagent> allliquids, AdapterCombination combination)
        {
            // With no elution buffer there is nothing to place, so the method skips to the true
            // result at the end.
            if (elutionBuffer != null)
            {
                // A combination without an INLET_B or MIDDLE_R position leaves the buffer unplaced but still
                // returns true, the same result as when there is no buffer at all.
                if (combination.Positions.Any(x => x.Position == AdapterPosition.INLET_B || x.Position == AdapterPosition.MIDDLE_R))
                {
                    // INLET_B is tried first and MIDDLE_R is the fallback; the Any check above
                    // ensures that one of the two lookups finds a position.
                    var position = combination.Positions.Where(x => x.Position == AdapterPosition.INLET_B).FirstOrDefault();
                    if (position == null)
                    {
                        position = combination.Positions.Where(x => x.Position == AdapterPosition.MIDDLE_R).FirstOrDefault();
                    }

                    // Takes the first reagent with the buffer's LiquidID, which
                    // CalculateLiquidVolumes adds to the list.
                    var reagent = allliquids.Where(x => x.LiquidID == elutionBuffer.LiquidID).FirstOrDefault();
                    // The usable space is the trough capacity minus its dead volume, e.g. capacity
                    // 300 and dead volume 20 leave 280, so a reagent volume of 250 fits and one of
                    // 290 returns false.
                    if (position.SupportedTrough.Capacity.Value - position.SupportedTrough.DeadVolume.Value >= reagent.Volume.Value)
                    {
                        reagent.Position = position;
                        // The dead volume is added after placement, so the planned fill for the
                        // example above becomes 270, counting the residue the trough cannot give
                        // back.
                        reagent.Volume = reagent.Volume + position.SupportedTrough.DeadVolume;
                    }
                    else
                    {
                        return false;
                    }

                    // this reagent is assinged to this combination so remove from combination.
                    if (reagent.Position != null)
                    {
                        // The used position is removed from the caller's combination in place, so
                        // it cannot be offered to any later reagent.
                        combination.Positions.RemoveAll(x => x == reagent.Position);
                        return true;
                    }

                    return false;
                }
            }

            // Elution buffer is not present skip it and move on to next reagent.
            return true;
        }

        /// <summary>
        /// Adds the reagent sockets.
        /// </summary>
        /// <param name="reagentSockets">The reagent sockets.</param>
        /// <param name="allliquids">The allliquids.</param>
        private static void AddReagentSockets(List<SocketTO> reagentSockets, List<Reagent> allliquids)
        {
            // One socket is built per distinct adapter name, and every reagent's Position must be
            // set or this lookup dereferences null.
            var socketNameList = allliquids.Select(x => x.Position.AdapterName).Distinct().ToList();
            foreach (var socketName in socketNameList)
            {
                var tempString = string.Empty;
                var tempId = string.Empty;
                SocketName socket;
                // Adapter names that do not parse as a SocketName produce no socket, and their
                // reagents are left out.
                if (Enum.TryParse(socketName, out socket))
                {
                    var socketTO = new SocketTO()
                    {
                        SocketType = SocketType.Reagent,
                        IsAvailable = true,
                        IsSocketCalibrated = true
                    };
                    var adapterTO = new AdapterTO();
                    socketTO.SocketName.Add(socket);
                    var firstreagent = allliquids.Where(e => e.Position.AdapterName.Equals(socketName)).FirstOrDefault();
                    if (firstreagent != null)
                    {
                        adapterTO.AdapterCombination = new AdapterCombination();
                        // The adapter takes a copy of the position list from the first reagent's
                        // combination; all reagents grouped here share the same adapter name.
                        adapterTO.AdapterCombination.Positions.AddRange(firstreagent.AdapterCombination.Positions);
                    }

                    var reagentlist = allliquids.Where(e => e.Position.AdapterName.Equals(socketName));
                    foreach (var reagent in reagentlist)
                    {
                        // These values are overwritten on each pass, so the adapter's name and id
                        // come from the last reagent in the group; the name always equals
                        // socketName.
                        tempString = reagent.Position.AdapterName;
                        tempId = reagent.Position.AdapterId;
                        adapterTO.Tubes.Add(new TubeTO
                        {
                            TubeID = reagent.Position.SupportedTrough.TubeId,
                            SelectedTube = new TubeTO
                            {
                                TubeID = reagent.Position.SupportedTrough.TubeId,
                                Name = reagent.Position.SupportedTrough.Name
                            },
                            Position = new Position { Label = reagent.Position.PositionLabel },
                            AdapterName = tempString,
                            Name = reagent.Position.SupportedTrough.Name,
                            Liquid = new Liquid
                            {
                                LiquidID = reagent.LiquidID,
                                Name = reagent.Name,
                                Volume = reagent.Volume
                            }
                        });
                    }

                   PositionComparer compar = new PositionComparer();
                   // Tubes are ordered by PositionComparer rather than by the order of the reagent
                   // list.
                   adapterTO.Tubes.Sort(compar);
                    adapterTO.AdapterId = tempId;
                    adapterTO.Name = tempString;
                    socketTO.AdapterTO = adapterTO;
                    reagentSockets.Add(socketTO);
                }
            }
        }

        /// <summary>
        /// Returns adapter and trough combinations.
        /// </summary>
        /// <param name="combinations">The combinations.</param>
        /// <param name="runscript">The runscript.</param>
        /// <returns>Returns list of valid any and trough combinatinos.</returns>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed.")]
        private List<AdapterCombination> PopulateAdapterCombinations(List<AdapterCombination> combinations, Runscript runscript)
        {
            try
            {
                // Input on socket B1 pairs upper-deck (R1) and lower-deck (C1) adapters; any other
                // input socket uses R1 combinations alone.
                if (runscript.InputSocket == SocketPosition.B1)
                {
                    var lowerDeckCombs = CoreEngineInstrumentConfigurationProxy.GetAdapterTroughCombinationsForQIAcubeHT(SocketPosition.C1.ToString());
                    var upperDeckCombs = CoreEngineInstrumentConfigurationProxy.GetAdapterTroughCombinationsForQIAcubeHT(SocketPosition.R1.ToString());
                    // The flag is set only inside the inner loop, so it stays false only when the
                    // C1 query returns no combinations.
                    bool istwoAdaptersFound = false;
                    foreach (var upperDeckAdapterCombination in upperDeckCombs)
                    {
                        // Every upper-deck combination is joined with every lower-deck one, e.g. 2
                        // upper and 3 lower give 6 combinations, each with positions from both
                        // decks.
                        foreach (var LowerDeckAdapterCombination in lowerDeckCombs)
                        {
                            var adapterCombination = new AdapterCombination();
                            adapterCombination.Positions.AddRange(upperDeckAdapterCombination.Positions);
                            // Setting the flag here stops the single-adapter branch below from
                            // adding upper-deck-only combinations once any pairing exists.
                            istwoAdaptersFound = true;
                            adapterCombination.Positions.AddRange(LowerDeckAdapterCombination.Positions);
                            TroughPositionComparer compar = new TroughPositionComparer();
                            // Sorting each merged combination by TroughPositionComparer
                            // interleaves the positions of both decks in one order.
                            adapterCombination.Positions.Sort(compar);
                            combinations.Add(adapterCombination);
                        }

                        // this is if we have one adapter setup.
                        if (!istwoAdaptersFound)
                        {
                            var adapterCombination = new AdapterCombination();
                            adapterCombination.Positions.AddRange(upperDeckAdapterCombination.Positions);
                            TroughPositionComparer compar = new TroughPositionComparer();
                            adapterCombination.Positions.Sort(compar);
                            combinations.Add(adapterCombination);
                        }
                    }
                }
                else
                {
                    // This branch replaces the list that was passed in instead of appending to it,
                    // so callers must use the returned list.
                    combinations = CoreEngineInstrumentConfigurationProxy.GetAdapterTroughCombinationsForQIAcubeHT(SocketPosition.R1.ToString());
                    foreach (var adapterCombination in combinations)
                    {
                        TroughPositionComparer compar = new TroughPositionComparer();
                        adapterCombination.Positions.Sort(compar);
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException and so must be
                // caught before it; on any of these failures the error is logged and the method
                // returns the list as it stood, possibly partly filled.
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The connection is closed and the field cleared whether or not the queries
                // succeeded.
                CloseConnection(CoreEngineInstrumentConfigurationProxy);
                _coreEngineInstrumentConfigurationProxy = null;
            }

            return combinations;
        }

        /// <summary>
        /// Calculates the liquid volumes.
        /// </summary>
        /// <param name="optionalLiquids">The optional liquids.</param>
        /// <param name="otherLiquids">The other liquids.</param>
        /// <param name="elutionBuffer">The elution buffer.</param>
        /// <param name="liquid">The liquid.</param>
        /// <param name="allliquids">The allliquids list, sorted by this method.</param>
        /// <param name="topElute">Top elute.</param>
        private void CalculateLiquidVolumes(List<LiquidConsumption> optionalLiquids, List<LiquidConsumption> otherLiquids, LiquidConsumption elutionBuffer, ProvidedLiquid liquid, List<Reagent> allliquids, LiquidConsumption topElute)
        {
            if (elutionBuffer != null)
            {
                // The incoming liquid argument is overwritten here and in each lookup below, so
                // its value on entry has no effect.
                liquid = KitConfiguration.ProvidedLiquids.Where(e => e.LiquidID == elutionBuffer.LiquidID).FirstOrDefault();

                // The elution volume per sample includes the waste volume, e.g. (100 + 20) per
                // sample times 96 reactions gives 11520.
                allliquids.Add(new Reagent
                {
                    LiquidID = liquid.LiquidID,
                    Name = liquid.Name,
                    Volume = (_qiaCubeHTAssay.TotalElutionVolume + elutionBuffer.WasteVolumePerSample) * _qiaCubeHTAssay.QGAssay.ReactionList.Count
                });
            }

            if (topElute != null)
            {
                liquid = KitConfiguration.ProvidedLiquids.Where(e => e.LiquidID == topElute.LiquidID).FirstOrDefault();

                // Top elute and the other liquids use only VolumePerSample, e.g. 50 times 96
                // reactions gives 4800.
                allliquids.Add(new Reagent
                {
                    LiquidID = liquid.LiquidID,
                    Name = liquid.Name,
                    Volume = topElute.VolumePerSample * _qiaCubeHTAssay.QGAssay.ReactionList.Count
                });
            }

            foreach (LiquidConsumption optionalLiquid in optionalLiquids)
            {
                liquid = KitConfiguration.ProvidedLiquids.Where(e => e.LiquidID == optionalLiquid.LiquidID).FirstOrDefault();

                allliquids.Add(new Reagent
                {
                    LiquidID = liquid.LiquidID,
                    Name = liquid.Name,
                    Volume = optionalLiquid.VolumePerSample * _qiaCubeHTAssay.QGAssay.ReactionList.Count
                });
            }

            foreach (LiquidConsumption otherLiquid in otherLiquids)
            {
                liquid = KitConfiguration.ProvidedLiquids.Where(e => e.LiquidID == otherLiquid.LiquidID).FirstOrDefault();

                allliquids.Add(new Reagent
                {
                    LiquidID = liquid.LiquidID,
                    Name = liquid.Name,
                    Volume = otherLiquid.VolumePerSample * _qiaCubeHTAssay.QGAssay.ReactionList.Count
                });
            }

            ReagentComparer compar = new ReagentComparer();
            // Sorting with ReagentComparer sets the final order, so the order in which the liquids
            // are added above does not decide it.
            allliquids.Sort(compar);
        }

        /// <summary>
        /// Saves the run configuration.
        /// </summary>
        /// <param name="runConfig">The run configuration.</param>
        public void SaveRunConfiguration(RunConfiguration runConfig)
        {
            // LoadRunConfiguration returns whatever was last stored here.
            RunConfiguration = runConfig;
        }

        /// <summary>
        /// Loads the run configuration.
        /// </summary>
        /// <returns>Returns run configuration.</returns>
        public RunConfiguration LoadRunConfiguration()
        {
            return RunConfiguration;
        }

        /// <summary>
        /// Adds the pause during run.
        /// </summary>
        /// <param name="pauseDuringRun">The pause during run.</param>
        public void AddPauseDuringRun(PauseDuringRun pauseDuringRun)
        {
            // The name is numbered from the current count, so with 2 pause entries already present
            // the new one is named PauseDuringRun3.
            pauseDuringRun.Name = "PauseDuringRun" + (_qiaCubeHTAssay.QGAssay.PauseExceptions.Count + 1);
            // Every pause added here has Abort as its user response, overriding any value already
            // set on the argument.
            pauseDuringRun.UserResponse = "Abort";
            _qiaCubeHTAssay.QGAssay.PauseExceptions.Add(pauseDuringRun);
        }
        #endregion Methods
    }
}

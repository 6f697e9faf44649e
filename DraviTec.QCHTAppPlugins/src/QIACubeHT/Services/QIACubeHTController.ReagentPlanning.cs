using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.CoreApp.ObjectModel.DataType;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.Unity.InterceptionExtension;

using DraviTec.Common.ObjectModel.DataTypes;



namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
	public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
	{
		#region Methods

		#region PlanReagents

		/// <summary>
		/// Reagentses the planning step. Use to caculate layout of reagents.
		/// </summary>
		/// <returns>Returns the WorktableLayout for reagents.</returns>
		[Tag("ServiceCall")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM : required")]
		public List<SocketTO> PlanReagents()
		{
			List<SocketTO> PlannedSockets = new List<SocketTO>();

			//configure a plan to save reagent usage layout

			bool validPlanFound = false;
			List<AdapterCombination> combinations = new List<AdapterCombination>();
			// After the loop this holds a copy of the winning combination's positions, taken
			// before planning removed used positions from the combination.
			AdapterCombination finalcombination = new AdapterCombination();
			//Prepare and populate list of relevant lisquid from runscriptConfiguration
			Runscript runscript = KitConfiguration.Runscript.Where(r => r.Name == _assay.Runscript).FirstOrDefault();
			// Needs a runscript matching _assay.Runscript, because a null runscript throws here.
			List<LiquidConsumption> lysisbindingbufferConfigurations = runscript.LiquidConsumption.Where(l => l.ReagentType == ReagentTypes.LysisBindingBuffer).ToList();
			List<LiquidConsumption> washbuffersConfigurations = runscript.LiquidConsumption.Where(l => l.ReagentType == ReagentTypes.WashBuffer).ToList();
			LiquidConsumption elutionbufferConfiguration = runscript.LiquidConsumption.Where(l => l.ReagentType == ReagentTypes.ElutionBuffer).FirstOrDefault();
			// Null unless the assay uses top elute. With null, PlanTopElute places nothing and
			// returns true.
			LiquidConsumption topelutionConfiguration = _assay.IsTopElute ? runscript.LiquidConsumption.Where(l => l.ReagentType == ReagentTypes.TopElute).FirstOrDefault() : null;
			//Get all possible combinations of adapters and positions
			combinations = this.PopulateAdapterCombinations(combinations, runscript);
			//store the used liquid positions in ProvidedLiquid
			ProvidedLiquid providedliquids = new ProvidedLiquid();
			//Store all the planned liquids
			List<Reagent> AllLiquids = new List<Reagent>();
			//Calculate volumes for all reagents (Store in appropriate objects for each reagent)
			this.CalculateLiquidVolumes(lysisbindingbufferConfigurations, washbuffersConfigurations, elutionbufferConfiguration, providedliquids, AllLiquids, topelutionConfiguration);
			// This is the raw volume before dead volume is added. A combination whose total
			// capacity is below it cannot fit and is skipped.
			double totalrequiredspaceinml = AllLiquids.Sum(al => al.Volume.Value);
			Dictionary<Reagent, double> baseVolumes = AllLiquids.ToDictionary(al => al, al => al.Volume.Value);
			// Combinations are tried in list order and the first one that places every liquid
			// wins, so the order from PopulateAdapterCombinations decides the layout.
			foreach (AdapterCombination combination in combinations)
			{
				#region Get final combinations

				//Create a new final combination
				finalcombination = new AdapterCombination();

				//copy from the current combination objects, so that only relevant positions are copied
				finalcombination.Positions.AddRange(combination.Positions);

				//reset position of all the items that need to be placed in adapter to null
				foreach (Reagent reagent in AllLiquids)
				{
					// Clears positions assigned while trying the previous combination, so a liquid
					// counts as placed only within this combination.
					reagent.Position = null;
					reagent.Volume = (QGVolume)baseVolumes[reagent];
				}

				//do not consider combinations that do not have places with enough capacity
				if (combination.CalculateTotalCapacity() < (QGVolume)totalrequiredspaceinml) continue;
				// Elution buffer and top elute are placed first. Only the liquids still unplaced
				// go through the generic first-fit pass.
				this._hasValidPlan = PlanElutionBuffer_TopElute(elutionbufferConfiguration, topelutionConfiguration, AllLiquids, combination);
				if (this._hasValidPlan)
				{
					//Plan remaining elayouts for reagents
					PlanRemainingLiquids(AllLiquids.Where(al => al.Position == null).ToList(), combination);

					//check if all are planned and then only store this combination into the validcombinations
					if (AllLiquids.All(al => al.Position != null))
					{
						validPlanFound = true;
					}
				}
				if (validPlanFound)
					break;
				#endregion
			}


			#region Readd

			if (validPlanFound)
			{

				//sockets are not empty, then convert to SocketTO and populate response.
				foreach (Reagent efd in AllLiquids)
				{
					// Each reagent gets its own list with all positions of the chosen combination.
					efd.AdapterCombination = new AdapterCombination();
					efd.AdapterCombination.Positions.AddRange(finalcombination.Positions);

					// All reagents share these positions: the reagent's liquid is cleared from every
					// trough and set on the trough planned for it, so each trough keeps its own liquid.
					efd.AdapterCombination.Positions.ForEach(pos => pos.SupportedTrough.RemoveLiquidID(efd.LiquidID));
					efd.Position.SupportedTrough.LiquidID = efd.LiquidID;

				}
				AddReagentSockets(PlannedSockets, AllLiquids);


			}

			#endregion
			// This is empty when no combination places every liquid.
			return PlannedSockets;
		}

		/// <summary>
		/// Plans the remaining liquids. 
		/// </summary>
		/// <param name="allliquids">All liquids.</param>
		/// <param name="combination">The combination.</param>
		private static void PlanRemainingLiquids(List<Reagent> allliquids, AdapterCombination combination)
		{
			// Each liquid takes the first remaining position that fits, in list order. There is no
			// backtracking, so one unplaced liquid rejects the whole combination.
			foreach (Reagent reagent in allliquids.Where(al => al.Position == null))
			{
				foreach (TroughPosition position in combination.Positions)
				{

					QGVolume availableCapacity = position.SupportedTrough.Capacity;
					// A trough fits only if its capacity minus dead volume holds the volume. For
					// example, capacity 100, dead volume 10 and a 85 reagent fits, and 95 is then
					// stored as the volume to load.
					if (availableCapacity.Value - position.SupportedTrough.DeadVolume.Value >= reagent.Volume.Value)
					{
						reagent.Position = position;
						reagent.Volume += position.SupportedTrough.DeadVolume;
						break;
					}
				}
				if (reagent.Position != null)
				{
					// Each trough holds one liquid, so the used position is dropped before the
					// next liquid is placed.
					combination.Positions.RemoveAll(pos => pos == reagent.Position);
				}


			}

		}

		/// <summary>
		/// Plans the elution buffer and toplute
		/// </summary>
		/// <param name="elutionBuffer">The elution buffer.</param>
		/// <param name="topElute">The top elute.</param>
		/// <param name="allliquids">All liquids.</param>
		/// <param name="combination">The combination.</param>
		/// <returns></returns>
		private static bool PlanElutionBuffer_TopElute(LiquidConsumption elutionBuffer, LiquidConsumption topElute,
			List<Reagent> allliquids, AdapterCombination combination)
		{

			bool firstPlan = PlanElutionBuffer(elutionBuffer, allliquids, combination);
			bool secondPlan = PlanTopElute(topElute, allliquids, combination);

			// The combination is accepted only if both succeed. Top elute is still attempted when
			// the elution buffer failed, and any position it took is cleared by the reset on the
			// next combination.
			return firstPlan ? secondPlan : false;

		}

		/// <summary>
		/// Plans the top elute.
		/// </summary>
		/// <param name="topElute">The top elute.</param>
		/// <param name="allliquids">All liquids.</param>
		/// <param name="combination">The combination.</param>
		private static bool PlanTopElute(LiquidConsumption topElute, List<Reagent> allliquids, AdapterCombination combination)
		{

			if (topElute != null && combination.Positions.Any(pos => pos.IsUsed == false))
			{
				// Take the first position which is unused
				TroughPosition FirstAvailablePosition = combination.Positions.Where(pos => !pos.IsUsed && pos.SupportedTrough.Type == "LCC1").FirstOrDefault();

				//if no position for position with LCC1, try with position with type LCC2
				if (FirstAvailablePosition == null)
				{
					// Trough types are tried in the order LCC1, then LCC2, then LCC3.
					FirstAvailablePosition = combination.Positions.Where(pos => !pos.IsUsed && pos.SupportedTrough.Type == "LCC2").FirstOrDefault();
					if (FirstAvailablePosition == null)
					{
						 FirstAvailablePosition = combination.Positions.Where(pos => !pos.IsUsed && pos.SupportedTrough.Type == "LCC3").FirstOrDefault();
					}
				}
				// CalculateLiquidVolumes must have added a reagent of this type, because reagent1
				// is dereferenced below.
				Reagent reagent1 = allliquids.Where(elu => elu.ReagentType == topElute.ReagentType).FirstOrDefault();
				if (FirstAvailablePosition != null)
				{
					QGVolume availableCapacity = FirstAvailablePosition.SupportedTrough.Capacity;
					if (availableCapacity.Value - FirstAvailablePosition.SupportedTrough.DeadVolume.Value >= reagent1.Volume.Value)
					{
						reagent1.Position = FirstAvailablePosition;
						reagent1.Volume += FirstAvailablePosition.SupportedTrough.DeadVolume;
					}
					else
						return false;
				}
				else
					return false;
				if (reagent1.Position != null)
				{
					combination.Positions.RemoveAll(pos => pos == reagent1.Position);
					return true;
				}
				return false;
			}
			else
				return true;

		}

		#endregion

		#region GetReagentSockets

		/// <summary>
		/// Gets the SocketTO list. Used to calculate usage layout for reagents.
		/// </summary>
		/// <returns>
		/// Liquidrs required for reagentses.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "SJ:Required")]
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Enum.TryParse<DraviTec.CoreApp.ObjectModel.DataType.SocketName>(System.String,DraviTec.CoreApp.ObjectModel.DataType.SocketName@)",
			Justification = "SJ:Required")]
		public List<SocketTO> GetReagentSockets()
		{
			List<SocketTO> reagentSockets = new List<SocketTO>();
			List<WorktableSocket> allSockets = this._assay.QGAssay.WorktableSetup.GetAllSockets();
			// Sockets without content are not listed.
			List<WorktableSocket> activeSockets = allSockets.Where(ws => ws.SocketContent != null).ToList();

			foreach (WorktableSocket socket in activeSockets)
			{
				Adapter adapter = socket.SocketContent as Adapter;
				// Every listed socket gets these fixed values, whatever it holds.
				SocketTO socketto = new SocketTO()
				{
					SocketType = SocketType.QT12,
					IsAvailable = true,
					IsSocketCalibrated = true,
				};

				SocketName socketname;
				// The parse result is ignored. On failure socketname is default(SocketName) and is
				// still added.
				System.Enum.TryParse(socket.SocketName, out socketname);
				socketto.SocketName.Add(socketname);
				// Content that is not an Adapter gives a socket with no AdapterTO.
				if (adapter != null)
				{
					socketto.AdapterTO = new AdapterTO();
					socketto.AdapterTO.Name = adapter.Name;
					foreach (Tube tube in adapter.Tubes)
					{
						// Each tube must carry a Liquid, since its fields are copied without a
						// null check.
						socketto.AdapterTO.Tubes.Add(new TubeTO()
						{
							 Position = new Position() {  Label = tube.Position.Label },
							Name = tube.Name,
							Liquid = new Liquid()
							{
								LiquidID = tube.Liquid.LiquidID,
								 Name = tube.Liquid.Name,
								 Volume = tube.Liquid.Volume

							}
						});
					}
				}
				reagentSockets.Add(socketto);
			}

			return reagentSockets;
		}
		#endregion


		#endregion
	}
}

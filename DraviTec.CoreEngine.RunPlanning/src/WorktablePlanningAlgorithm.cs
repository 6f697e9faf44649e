/*
 * Keeps the planning algorithm's four injected services, which only the constructor sets, along
 * with its working state: liquid groups, tubes, excluded and assigned liquid ids, input and output
 * run configurations, an adapter combination with its graph, an error message and a context name.
 */
using System;
using Unity;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RunProcessing;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Tube = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.CoreEngine.RunPlanning
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Temporary suppressed.")]
	public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
	{
		#region fields 

		/// <summary>
		/// The constructor copies its arguments into these four fields without null checks, so a
		/// null argument is simply stored as null.
		/// </summary>
		private IUnityContainer                 unityContainer;
		private IInventoryManagement            inventoryManagement;
		private IMonitoringManager              monitoringManager;
		/// <summary>
		/// The constructor does not set this field or the two run configurations, so they start as
		/// null.
		/// </summary>
		private GozintoGraphPlus                gozintoGraph;
		private IRunScriptGenerator             runScriptGenerator;            
        private RunConfiguration                runConfiguration;

        /// <summary>
        /// Starts as an empty list rather than null, and each instance gets its own list.
        /// </summary>
        private List<String>                    excludedLiquidIds        = new List<String>();

        private RunConfiguration                outputRunConfiguration;
        #endregion

        #region Private Variables

        /// <summary>
        /// KeyValuePair is a struct, so this field is never null, but its default Key and Value are
        /// null until it is assigned.
        /// </summary>
        private KeyValuePair<AdapterCombination, GozintoGraphPlus> adapterGraph;
	    private AdapterCombination adapterBlocks;

	    /// <summary>
	    /// Both lists are created per instance, so separate algorithm instances never share liquid
	    /// groups or tubes.
	    /// </summary>
	    private List<LiquidGroup> liquidGroups = new List<LiquidGroup>();
	    private List<Tube>        tubes        = new List<Tube>();

	    private List<String>      assignedLiquidIds          = new List<String>();

	    /// <summary>
	    /// Both strings start empty rather than null.
	    /// </summary>
	    private String            lastErrorMessage           = String.Empty;
        private String            contextName                = String.Empty;
        
        #endregion

        #region constructor
		/// <summary>
		/// Creates a new instance of WorktablePlanningAlgorithm
		/// </summary>
		/// <param name="container">Container to dislocate dependency</param>
		/// <param name="monitoringManager">MonitoringManager</param>
		/// <param name="inventoryManager">InventoryManagement</param>
		/// <param name="runScriptGenerator"></param>
		public WorktablePlanningAlgorithm(IUnityContainer container, IMonitoringManager monitoringManager, IInventoryManagement inventoryManager, IRunScriptGenerator runScriptGenerator)
		{
			//Initialize the fields
			this.unityContainer		   = container;
		    this.inventoryManagement   = inventoryManager;
			this.monitoringManager	   = monitoringManager;			
			this.runScriptGenerator    = runScriptGenerator;
		}
		#endregion
        
	}
}

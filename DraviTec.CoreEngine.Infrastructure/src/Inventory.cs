using System.Collections.Generic;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// The in-memory inventory of the worktable that the inventory management keeps current.
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Inventory"/> class with an empty liquid map.
        /// </summary>
        public Inventory()
        {
            this.LiquidMap = new Dictionary<WellIdentifier, Liquid>();
        }

        /// <summary>
        /// Gets the liquid in each well of the worktable.
        /// </summary>
        public Dictionary<WellIdentifier, Liquid> LiquidMap { get; private set; }

        /// <summary>
        /// The worktable setup the robot works on.
        /// </summary>
        public WorktableSetup WorktableSetup { get; set; }

        /// <summary>
        /// The worktable setup of the run: the same setup, under the name the service reads.
        /// </summary>
        public WorktableSetup RunWorktableSetup
        {
            get { return this.WorktableSetup; }
            set { this.WorktableSetup = value; }
        }
    }
}

using System;
using System.Linq;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Represents the type of behavior to use when moving the tip while aspirating.
    /// </summary>
    [Serializable]
    public enum AspirationMode
    {
        /// <summary>
        /// The tip doesn't move while aspirating
        /// </summary>
        None,

        /// <summary>
        /// The liquid level is detected while aspirating. 
        /// The probing tip is equipped with a tip which is conductive below the tip and isolated end to input. 
        /// When the tip touches the liquid surface, it becomes conductive and the closed 
        /// circuit wire gets recognized (zero resistance of liquid is assumed).
        /// </summary>
        DetectLiquidLevel,

        /// <summary>
        /// The position of the tip while aspirating is estimated. If the tip is above the reagent tube
        /// the tip is within the calculated liquid range and can aspirate liquid safely.
        /// </summary>
        Estimate,

        /// <summary>
        /// The position of the tip while aspirating is at the bottom of the reagent tube.
        /// If the tip reaches the limit of the tube the aspiration stops,  i.e. the 
        /// whole liquid is used. As curvature of the bottom differs, it cannot be used 
        /// for empty detection.
        /// </summary>
        Bottom,

        /// <summary>
        /// The tip aspirates liquid from the bottom position of the well. Whether the well 
        /// is empty is detected by HEPA motor current change. 
        /// </summary>
        MaxPossible
            
    }
}

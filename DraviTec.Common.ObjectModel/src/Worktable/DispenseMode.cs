using System;
using System.Linq;

namespace DraviTec.Common.ObjectModel.Worktable
{    
    /// <summary>
    /// Represents the type of behavior to use when moving the tip while dispensing.
    /// </summary>
    [Serializable]
    public enum DispenseMode
    {
        /// <summary>
        /// The tip doesn't move while dispensing.
        /// </summary>
        None,

        /// <summary>
        /// The liquid level is detected while moving. The probing tip is equipped 
        /// with a tip which is conductive below the tip and isolated end to input. 
        /// When the tip touches the liquid surface, it becomes conductive and the closed 
        /// circuit wire gets recognized (zero resistance of liquid is assumed).
        /// </summary>
        DetectLiquidLevel,

        /// <summary>
        /// The tip moves from well bottom to liquid upper surface. Liquid level is 
        /// estimated using LiquidTraceTable.
        /// </summary>
        Estimate,

        /// <summary>
        /// The tip stops at the bottom position (the lower limit) of the well and 
        /// dispenses liquid.
        /// </summary>
        Bottom,

        /// <summary>
        /// The tip goes from well bottom to 2.5mm above liquid level step by step. You can 
        /// adjust the tip position for the reagent inside wells with non-standard bottom position 
        /// (for example, PCR used 96 well plate) when you edit worktable.
        /// </summary>
        AboveLiquid,

        /// <summary>
        /// A new method gets implemented which goes from bottom to clear a quarter 
        /// of the well height in 10 steps. Every step with 50ms Delay. In case the height is reached, 
        /// the running dispense is stopped and added up to 5 Y-steps to clearly sense the empty wells.
        /// If the tip clears the whole well height, the well is seen as empty and an error will pop up.
        /// </summary>
        AboveWell
    }
}

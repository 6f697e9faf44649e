/*
 * Holds two lists of liquid-handling commands, one run before pipetting and one after, and marks
 * both as data members so they are serialized with the object.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using System;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Container to encapsulate pre and post liquid handling commands.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PreAndPostCommands
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PreAndPostCommands()
        {
            // Both lists start empty here because their setters are private: code outside the
            // class can only add to these lists, never replace them, so a new instance never
            // exposes a null list.
            PrePipettingCommands = new List<LiquidHandlingCommand>();
            PostPipettingCommands = new List<LiquidHandlingCommand>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// PrePipettingCommands
        /// </summary>
        [DataMember(Name = "PrePipettingCommands")]
        public List<LiquidHandlingCommand> PrePipettingCommands { get; private set; }

        /// <summary>
        /// PostPipettingCommands
        /// </summary>
        [DataMember(Name = "PostPipettingCommands")]
        public List<LiquidHandlingCommand> PostPipettingCommands { get; private set; }

        #endregion
               
    }
}

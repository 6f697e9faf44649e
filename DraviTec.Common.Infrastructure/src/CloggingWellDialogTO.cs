using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Interfaces;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// What the engine sends when wells clog during vacuum: the clogged wells and the choices,
    /// and what the application sends back: the chosen option and the wells to go on with.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(ProceedOption))]
    [KnownType(typeof(RedoVacuumOption))]
    [KnownType(typeof(StopVacuumOption))]
    [KnownType(typeof(StopRunOption))]
    public class CloggingWellDialogTO
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloggingWellDialogTO"/> class with empty lists.
        /// </summary>
        public CloggingWellDialogTO()
        {
            AvailableOptions = new List<IAvailableOption>();
            WellPositionList = new List<Position>();
        }

        /// <summary>
        /// Gets or sets the options the operator can choose from.
        /// </summary>
        [DataMember]
        public List<IAvailableOption> AvailableOptions { get; set; }

        /// <summary>
        /// Gets or sets the option the operator chose.
        /// </summary>
        [DataMember]
        public IAvailableOption SelectedOption { get; set; }

        /// <summary>
        /// Gets or sets the clogged well positions.
        /// </summary>
        [DataMember]
        public List<Position> WellPositionList { get; set; }
    }
}

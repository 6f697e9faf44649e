using System;
using System.Collections.Generic;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Interfaces;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for missing reagent identifier
    /// </summary>
    [Serializable]
    public class UndefinedLiquidIdException : DraviTecException
    {
        /// <summary>
        /// constructor
        /// </summary>
        public UndefinedLiquidIdException()
            : base()
        {
            // Both constructors set error number 428, so the number does not depend on which
            // constructor was used.
            ErrorId = 428;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UndefinedLiquidIdException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 428;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Only in a productive run does the operator have to confirm with OK, and only there
            // is the message classed as Error.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // Each text is looked up by its key and filled from the matching parameter list, so
            // the order of entries in each list must match the placeholders of that text.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_UndefinedLiquidId.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_UndefinedLiquidId_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_UndefinedLiquidId_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

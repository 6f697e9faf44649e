using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.Interfaces;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for not mounted accessory
    /// </summary>
    [Serializable]
    public class QIAcubeHTMissingAccessoryException : DraviTecException
    {
        /// <summary>
        /// standard ctor
        /// </summary>
        public QIAcubeHTMissingAccessoryException() : base()
        {
            // Both constructors set error number 502.
            ErrorId = 502;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public QIAcubeHTMissingAccessoryException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 502;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Only productive runs require the operator to acknowledge with OK and mark the
            // message as Error.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // The message keys are the ExtractorMissingAccessory entries, so the texts shown do
            // not follow the class name.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_ExtractorMissingAccessory.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_ExtractorMissingAccessory_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_ExtractorMissingAccessory_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// Exception is thrown if the actuator is not able to move to a certain calibrated position
    /// </summary>
    [Serializable]
    public class UncalibratedPositionException : DraviTecException
    {
        /// <summary>
        /// The parameterless constructor sets the same error number as the parameterized one, so
        /// both paths report 475.
        /// </summary>
        public UncalibratedPositionException() : base()
        {
            ErrorId = 475;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UncalibratedPositionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 475;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Only productive runs get an operator prompt with an OK choice and the Error class;
            // other run types leave those at the StatusMessage defaults.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // Message, help and caption use the parameter lists passed to the constructor; with
            // the parameterless constructor they are whatever the base class holds.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_UncalibratedPosition.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_UncalibratedPosition_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_UncalibratedPosition_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

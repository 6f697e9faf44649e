using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Unity;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for user stopped UV lamp operation
    /// </summary>
    [Serializable]
    public class UserStoppedUVLampOperationException : DraviTecException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public UserStoppedUVLampOperationException() : base()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the cause caption of the message</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UserStoppedUVLampOperationException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 261;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            // No operator prompt is raised and the Error class applies for every run type; no help
            // or caption text is set.
            StatusMessage statusMessage = new StatusMessage();
            statusMessage.IsUserInterventionMessage = false;
            statusMessage.MessageClass = MessageClass.Error;

            // The only message argument is the current local short time; the constructor's message
            // parameters are not used.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_UVLampOperationStoppedByUser.Id, new string[] { System.DateTime.Now.ToShortTimeString() });

            return statusMessage;
        }
    }
}

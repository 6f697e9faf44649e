using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Unity;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for user stopped vacuum operation
    /// </summary>
    [Serializable]
    public class UserStoppedVacuumException : DraviTecException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public UserStoppedVacuumException()
            : base()
        {
            // The two constructors set different error numbers: 501 here, 503 in the parameterized
            // one.
            ErrorId = 501;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the cause caption of the message</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UserStoppedVacuumException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 503;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Only a productive run asks the operator to acknowledge with OK and classes the
            // message as Error.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // The text is filled with the current local short time instead of MessageParameters,
            // so it shows when the message was built.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumStoppedByUser.Id, new string[] { System.DateTime.Now.ToShortTimeString() });
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumStoppedByUser_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumStoppedByUser_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

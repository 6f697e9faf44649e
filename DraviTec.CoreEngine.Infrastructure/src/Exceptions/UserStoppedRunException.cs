using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Unity;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for user stopped run
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification = "Need.")]
    public class UserStoppedRunException : DraviTecException
    {
        /// <summary>
        /// Set by callers when a stop was caused by another exception rather than by the operator;
        /// null when the operator stopped the run.
        /// </summary>
        private DraviTecException triggeredException;
        private StatusMessage usersChoice;

        /// <summary>
        /// default constructor
        /// </summary>
        public UserStoppedRunException()
            : base()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the cause caption of the message</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UserStoppedRunException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 261;
        }

        /// <summary>
        /// triggered exception in case 'Stop Run' was triggered by an exception instead of the user
        /// </summary>
        public DraviTecException TriggeredException
        {
            get { return this.triggeredException; }
            set { this.triggeredException = value; }
        }

        /// <summary>
        /// the user's message 
        /// </summary>
        public StatusMessage UsersChoice
        {
            get { return this.usersChoice; }
            set { this.usersChoice = value; }
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            // TriggeredException and UsersChoice are not used here; the message depends only on
            // run type, time and the parameter lists.
            StatusMessage statusMessage = new StatusMessage();
            
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // MessageParameters is ignored; the only argument is the current local time in short
            // format, the moment the message is built rather than when the stop happened.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunStoppedByUser.Id, new string[]{System.DateTime.Now.ToShortTimeString()});
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunStoppedByUser_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunStoppedByUser_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

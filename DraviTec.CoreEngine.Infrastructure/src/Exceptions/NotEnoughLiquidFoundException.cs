using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// Exception if there is no enough liquid on one or more containers
    /// </summary>
    [Serializable]
    public class NotEnoughLiquidFoundException : DraviTecException
    {
        /// <summary>
        /// Error number 503 is also set by NoInstrumentConnectedException and by
        /// UserStoppedVacuumException's parameterized constructor, so the number alone does not
        /// identify this type.
        /// </summary>
        public NotEnoughLiquidFoundException()
            : base()
        {
            ErrorId = 503;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public NotEnoughLiquidFoundException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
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

            // In a productive run the operator chooses between retry, ignore, refill and stop run;
            // the options are added in that order.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;

                statusMessage.AddAvailableOption(new RetryOption());
                statusMessage.AddAvailableOption(new IgnoreOption());
                statusMessage.AddAvailableOption(new RefillOption());
                statusMessage.AddAvailableOption(new StopRunOption());
            }
            // The Warning class is set for every run type, not only productive runs, unlike most
            // other exceptions here.
            statusMessage.MessageClass = MessageClass.Warning;
            
            // These keys come from the Resources.Messages namespace, not ErrorMessages as in most
            // exceptions here.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception in case no instrument is connected to the ENGINE
    /// </summary>
    [Serializable]
    public class NoInstrumentConnectedException : DraviTecException
    {
        /// <summary>
        /// constructor
        /// </summary>
        public NoInstrumentConnectedException()
            : base()
        {
            // Error number 503 is shared with NotEnoughLiquidFoundException; handlers that switch
            // on the number alone cannot tell them apart.
            ErrorId = 503;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public NoInstrumentConnectedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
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

            // In a productive run the operator confirms with OK, but the message is classed as
            // Info rather than Error.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new OkOption());
                statusMessage.MessageClass = MessageClass.Info;
            }

            // The keys come from Resources.Messages and are spelled "Conencted"; the name must
            // match the resource key exactly.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentConencted.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentConencted_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentConencted_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

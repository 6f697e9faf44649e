/*
 * Reports a failed heartbeat as error id 220 and converts it into an Error-class status message
 * that needs user intervention, with OK as the only option offered. The list constructor passes
 * its lists to the base class. GetStatusMessage then reads them back through the three parameter
 * properties, and each list fills the text whose key it is paired with.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class HeartbeatFailsException : DraviTecException
    {
        public HeartbeatFailsException()
            : base()
        {
            this.ErrorId = 220;
        }

        /// <summary>
        /// Swapping two list arguments would put one text's parameters into another text, because
        /// the position of each list decides where it ends up.
        /// </summary>
        public HeartbeatFailsException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 220;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Exactly one option is added, so acknowledging is the only response this message
            // offers.
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_HeartbeatFails.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_HeartbeatFails_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_HeartbeatFails_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

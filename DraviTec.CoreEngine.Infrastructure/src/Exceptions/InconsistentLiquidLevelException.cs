/*
 * Represents an inconsistent liquid level as id 260. Unlike the error-class exceptions beside it,
 * its status message has the Warning class and offers three options: retry, ignore and stop run.
 * Its caption, body and help texts use keys from the Messages set rather than ErrorMessages. Each
 * text is filled from the parameter list of the same name that the list constructor handed to the
 * base class.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class InconsistentLiquidLevelException : DraviTecException
    {
        public InconsistentLiquidLevelException()
            : base()
        {
            this.ErrorId = 260;
        }

        public InconsistentLiquidLevelException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 260;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // The options are added in the order retry, ignore, stop run, and this is the order in
            // which they are stored on the message.
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.RetryOption());
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.IgnoreOption());
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.StopRunOption());
            // Warning is used here, where the neighbouring exceptions that offer only OK use
            // Error.
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // These keys are taken from Messages.MessageKeys, not ErrorMessages.MessageKeys, so
            // the texts come from a different resource set than the other exceptions in this
            // folder.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_InconsistendLL.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_InconsistendLL_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_InconsistendLL_Caption.Id, this.CaptionParameters);
         
            return statusMessage;
        }
    }
}

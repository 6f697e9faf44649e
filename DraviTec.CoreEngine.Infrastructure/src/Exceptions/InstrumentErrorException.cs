/*
 * Reports a general instrument error as id 150 and produces an Error-class status message that
 * needs user intervention, with OK as its one option. Both constructors use the same id. The three
 * parameter lists given to the list constructor pass through the base class and come back in
 * GetStatusMessage, where each fills its caption, body or help text.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class InstrumentErrorException : DraviTecException
    {
        public InstrumentErrorException()
            : base()
        {
            this.ErrorId = 150;
        }

        /// <summary>
        /// An argument in the wrong position fills the wrong text, because the lists are matched to
        /// texts by position.
        /// </summary>
        public InstrumentErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 150;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            // Each of the three keys is paired with its own parameter list: body with
            // MessageParameters, help with HelpParameters, caption with CaptionParameters.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InstrumentError.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InstrumentError_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InstrumentError_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

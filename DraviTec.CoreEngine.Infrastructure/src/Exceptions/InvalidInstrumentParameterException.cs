/*
 * Signals an invalid instrument parameter as a serializable exception. Its ErrorId is the Id of
 * the matching message key, and both constructors set it the same way. GetStatusMessage turns the
 * exception into an error status that asks for operator intervention and adds an OK option. The
 * status is built from that key and its caption key together with the exception's parameter lists,
 * and no help text is set.
 */
using System.Collections.Generic;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class InvalidInstrumentParameterException : DraviTecException
    {
        public InvalidInstrumentParameterException()
            : base()
        {
            this.ErrorId = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InvalidInstrumentParameter.Id;
        }

        /// <summary>
        /// Takes the caption values and the message values as separate lists, so each text is
        /// filled from its own values; the third base argument is passed as null.
        /// </summary>
        public InvalidInstrumentParameterException(List<string> captionParameters, List<string> messageParameters)
            : base(captionParameters, messageParameters, null)
        {
            this.ErrorId = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InvalidInstrumentParameter.Id;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InvalidInstrumentParameter.Id, this.MessageParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InvalidInstrumentParameter_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

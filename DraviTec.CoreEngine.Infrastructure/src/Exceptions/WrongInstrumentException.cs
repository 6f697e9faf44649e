/*
 * Signals a wrong instrument type as a serializable exception. Its ErrorId is the Id of the
 * matching message key, and both constructors set it the same way, so the id does not depend on
 * which constructor is used. GetStatusMessage builds an error status that asks for operator
 * intervention and offers OK. Its message, help and caption texts come from three keys of the same
 * fault.
 */
using System.Collections.Generic;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class WrongInstrumentException : DraviTecException
    {
        public WrongInstrumentException()
            : base()
        {
            this.ErrorId = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_WrongInstrumentType.Id;
        }

        /// <summary>
        /// Takes caption values and message values as separate lists, so each text is filled from
        /// its own values.
        /// </summary>
        public WrongInstrumentException(List<string> captionParameters, List<string> messageParameters)
            : base(captionParameters, messageParameters, null)
        {
            this.ErrorId = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_WrongInstrumentType.Id;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            // The message uses the same key whose Id the constructors store as ErrorId, so the
            // text shown matches the error reported.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_WrongInstrumentType.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_WrongInstrumentType_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_WrongInstrumentType_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

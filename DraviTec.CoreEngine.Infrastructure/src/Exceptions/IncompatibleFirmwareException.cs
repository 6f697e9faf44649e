/*
 * Signals incompatible firmware as error id 204 and maps it to an Error-class status message that
 * the user must confirm with a single OK option. Both constructors set the same id. The caption,
 * message and help parameter lists travel through the base class and are read back in
 * GetStatusMessage, where each fills the text built from its matching ErrorMessages key.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class IncompatibleFirmwareException : DraviTecException
    {
        public IncompatibleFirmwareException()
            : base()
        {
            this.ErrorId = 204;
        }

        /// <summary>
        /// The id is set after the base constructor runs, so the value 204 holds whichever
        /// constructor is used.
        /// </summary>
        public IncompatibleFirmwareException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 204;
        }

        /// <summary>
        /// Assembles the message from scratch on each call: it sets intervention on, adds the OK
        /// option, sets the Error class, and then builds the three texts.
        /// </summary>
        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_IncompatibleFirmware.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_IncompatibleFirmware_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_IncompatibleFirmware_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

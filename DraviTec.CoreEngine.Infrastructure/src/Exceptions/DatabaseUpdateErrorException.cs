/*
 * Represents a failed database update as error id 452 and turns it into an Error-class status
 * message that the user must acknowledge through a single OK option. Both constructors set the
 * same id. The list constructor hands its three lists to the base class, and GetStatusMessage
 * reads them back through CaptionParameters, MessageParameters and HelpParameters to fill the
 * caption, body and help texts.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class DatabaseUpdateErrorException : DraviTecException
    {
        public DatabaseUpdateErrorException()
            : base()
        {
            this.ErrorId = 452;
        }

        /// <summary>
        /// Each list feeds only its own text: caption parameters go to the caption, message
        /// parameters to the body, and help parameters to the help text.
        /// </summary>
        public DatabaseUpdateErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 452;
        }

        /// <summary>
        /// Builds a new StatusMessage on every call, so changing one returned message does not
        /// affect the next call's result.
        /// </summary>
        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            
            // The body, help and caption keys all come from the ErrorMessages set, and each key is
            // paired with its own parameter list.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_DatabaseUpdateError.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_DatabaseUpdateError_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_DatabaseUpdateError_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}

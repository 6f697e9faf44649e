/*
 * Represents an open lid during UV lamp operation as id 600 and builds an Error-class status
 * message that requires no user intervention and offers no options. Only the body text is
 * assigned, from an ErrorMessages key with no parameters. Any lists given to the list constructor
 * are stored by the base class but are not read by GetStatusMessage.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class LidOpenDuringUVLampOperationException : DraviTecException
    {
        public LidOpenDuringUVLampOperationException()
            : base()
        {
            this.ErrorId = 600;
        }

        public LidOpenDuringUVLampOperationException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 600;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            // The class is Error, yet intervention is false and no options are added, so the
            // message informs the user without waiting for an answer.
            statusMessage.IsUserInterventionMessage = false;
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            // This key is built without a parameter list, so MessageParameters has no effect on
            // the text.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_LidOpenDuringUVLampOpertion.Id);

            return statusMessage;
        }
    }
}

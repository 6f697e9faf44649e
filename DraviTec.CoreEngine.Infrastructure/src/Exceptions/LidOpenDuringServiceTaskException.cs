/*
 * Represents an open lid during a service task as id 601 and yields a Warning-class status message
 * that needs no user intervention and has no options. Only the body text is set, and it carries no
 * parameters. The parameter lists from the list constructor are therefore not used when this
 * message is built.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class LidOpenDuringServiceTaskException : DraviTecException
    {
        public LidOpenDuringServiceTaskException()
            : base()
        {
            this.ErrorId = 601;
        }

        public LidOpenDuringServiceTaskException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 601;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            // With intervention set to false and no options added, nothing on this message asks
            // the user for a response.
            statusMessage.IsUserInterventionMessage = false;
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // Only the Message is assigned, with a key from the Messages set and no parameters, so
            // the help and caption texts are not assigned here.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_LidOpenDuringServiceTask.Id);

            return statusMessage;
        }
    }
}

/*
 * Represents several liquid ids assigned to one position as id 511 and builds an Error-class
 * status message that needs no user intervention and has no options. Only the body text is set: it
 * uses a key from the Messages set and MessageParameters. Caption and help parameters passed to
 * the list constructor reach the base class but are not used here.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class MultipleLiquidIdAssignedToSamePositionException : DraviTecException
    {
        public MultipleLiquidIdAssignedToSamePositionException()
            : base()
        {
            this.ErrorId = 511;
        }

        public MultipleLiquidIdAssignedToSamePositionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 511;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            // Intervention is false and no option is added, so this message does not ask the user
            // to respond.
            statusMessage.IsUserInterventionMessage = false;
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            // This is the only text assigned, and it is filled from MessageParameters alone, so
            // caption and help parameters have no effect on the result.
            statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_MultipleLiquidIdAtSamePosition.Id, this.MessageParameters);

            return statusMessage;
        }
    }
}

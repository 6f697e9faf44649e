using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Error with device code 600 and an Ok-only response.
  /// </summary>
  [System.Serializable]
  public class PositionVerificationTestFailedException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public PositionVerificationTestFailedException()
      : base()
    {
      // Device error code 600. The other constructor must use the same value.
      this.ErrorId = 600;  //Exceptions_Device_600_PositionVerificationTestFailed
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public PositionVerificationTestFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Set after the base stores the lists, matching the parameterless constructor.
      this.ErrorId = 600; //Exceptions_Device_600_PositionVerificationTestFailed
    }

    #endregion

    /// <summary>
    /// Create an statusmessage according to the exception.
    /// The statusmessage can be used to inform the user
    /// </summary>
    /// <returns></returns>
    public override StatusMessage GetStatusMessage()
    {
      //if no status message define, create default
      StatusMessage statusMessage = new StatusMessage();

      //add options
      statusMessage.IsUserInterventionMessage = true;
      // Ok is the only response, so the operator acknowledges the failure and is offered no retry.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // MessageParameters is wrapped as a single argument. A list of two strings is still one
      // argument.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_PositionVerificationTestFailed.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PositionVerificationTestFailed_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PositionVerificationTestFailed_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Warning with device code 221. It takes its keys from the ErrorMessages resource namespace.
  /// </summary>
  [System.Serializable]
  public class NoSynchronousMessageException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoSynchronousMessageException()
      : base()
    {
      // Device error code 221. Keep it equal in both constructors.
      this.ErrorId = 221;  //Exceptions_Device_221_NoSynchronousMessage
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoSynchronousMessageException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Same code as the parameterless constructor, set after the base call.
      this.ErrorId = 221; //Exceptions_Device_221_NoSynchronousMessage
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
      // Ok is the only response the operator can give.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Warning;

      // MessageParameters is wrapped whole as one format argument.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoSynchronousMessage.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSynchronousMessage_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSynchronousMessage_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

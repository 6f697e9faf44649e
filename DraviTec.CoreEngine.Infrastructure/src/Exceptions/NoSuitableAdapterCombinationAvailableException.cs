using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Uses error code 401 and the CoreEngine_NoSuitableLabware message keys. Operators therefore see
  /// the same code and text as for NoSuitableLabwareException.
  /// </summary>
  [System.Serializable]
  public class NoSuitableAdapterCombinationAvailableException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoSuitableAdapterCombinationAvailableException()
      : base()
    {
      // Code 401, which is also used by NoSuitableLabwareException.
      this.ErrorId = 401;  //Exceptions_Device_401_NoSuitableLabware
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoSuitableAdapterCombinationAvailableException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Must stay equal to the parameterless constructor's code.
      this.ErrorId = 401; //Exceptions_Device_401_NoSuitableLabware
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
      // Ok is the only response, so this error is acknowledged and not retried.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // The message key is shared with the labware error. MessageParameters is passed as one array
      // element.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableLabware.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableLabware_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableLabware_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Error raised when no suitable labware is found, with device code 401 and a single Ok response.
  /// </summary>
  [System.Serializable]
  public class NoSuitableLabwareException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoSuitableLabwareException()
      : base()
    {
      // Device error code 401, which is shared with
      // NoSuitableAdapterCombinationAvailableException.
      this.ErrorId = 401;  //Exceptions_Device_401_NoSuitableLabware
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoSuitableLabwareException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Keep this in step with the parameterless constructor so both paths report 401.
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
      // Acknowledge-only: Ok is the single option added.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // MessageParameters is passed whole as the first and only format argument, not as separate
      // arguments.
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

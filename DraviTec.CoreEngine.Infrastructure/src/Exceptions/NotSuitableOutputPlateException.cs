using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Error with device code 695 and an Ok-only response.
  /// </summary>
  [System.Serializable]
  public class NotSuitableOutputPlateException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NotSuitableOutputPlateException()
      : base()
    {
      // Device error code 695. The other constructor must use the same value.
      this.ErrorId = 695;
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NotSuitableOutputPlateException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Repeats 695 so that both constructors report one code.
      this.ErrorId = 695;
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
      // Acknowledge-only: Ok is the single option.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // The list is passed as a single array element, not spread out.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableOutputPlate.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableOutputPlate_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableOutputPlate_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

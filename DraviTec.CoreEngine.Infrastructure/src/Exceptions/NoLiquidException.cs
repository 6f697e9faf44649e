using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Raised when no liquid is found. The error code is set in both constructors so it stays the
  /// same whichever one is used.
  /// </summary>
  [System.Serializable]
  public class NoLiquidException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoLiquidException()
      : base()
    {
      // Device error code 257. The parameterized constructor must set the same value.
      this.ErrorId = 257;  //Exceptions_Device_257_NoLiquid
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoLiquidException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Set after the base constructor has stored the three parameter lists. It must match the
      // parameterless constructor.
      this.ErrorId = 257; //Exceptions_Device_257_NoLiquid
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
      // This is the only type here that offers more than Ok: Retry, Ignore, Refill and StopRun are
      // added in this sequence.
      statusMessage.AddAvailableOption(new RetryOption());
      statusMessage.AddAvailableOption(new IgnoreOption());
      statusMessage.AddAvailableOption(new RefillOption());
      statusMessage.AddAvailableOption(new StopRunOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // The whole MessageParameters list goes in as one element of the array. It is not spread out
      // as separate format arguments, so a list of three strings is still one argument.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoLiquid.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoLiquid_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoLiquid_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

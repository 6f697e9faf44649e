using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Raised as a warning that the operator can only acknowledge. It carries device error code 423.
  /// </summary>
  [System.Serializable]
  public class NoPositionAssignedException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoPositionAssignedException()
      : base()
    {
      // Device error code 423. Keep it equal to the value in the other constructor.
      this.ErrorId = 423;  //Exceptions_Device_423_NoPositionAssigned
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoPositionAssignedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Set after the base constructor, with the same value as the parameterless one.
      this.ErrorId = 423; //Exceptions_Device_423_NoPositionAssigned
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
      // Ok is the only response offered, so the operator acknowledges the message and cannot
      // choose Retry or Ignore.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Warning;

      // Each parameter list is wrapped as a single array element. A list with two entries still
      // counts as one argument.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoPositionAssigned.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoPositionAssigned_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoPositionAssigned_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

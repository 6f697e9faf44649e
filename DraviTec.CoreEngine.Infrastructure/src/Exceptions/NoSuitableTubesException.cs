using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Error for missing suitable tubes, with device code 404 and an Ok-only operator response.
  /// </summary>
  [System.Serializable]
  public class NoSuitableTubesException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public NoSuitableTubesException()
      : base()
    {
      // Device error code 404. The other constructor repeats it.
      this.ErrorId = 404;  //Exceptions_Device_404_NoSuitableTubes
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public NoSuitableTubesException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Assigned after the base stores the parameter lists. It must match the parameterless
      // constructor.
      this.ErrorId = 404; //Exceptions_Device_404_NoSuitableTubes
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
      // Only Ok is offered, so the run does not continue through a Retry or Ignore choice here.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Error;

      // The list goes in as one array element. Three strings still count as one argument.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableTubes.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableTubes_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoSuitableTubes_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
  /// <summary>
  /// Informational message with code 507. It is raised as an exception but only needs
  /// acknowledgement.
  /// </summary>
  [System.Serializable]
  public class ParkedTipsProceedingException : DraviTecException
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    public ParkedTipsProceedingException()
      : base()
    {
      // Device error code 507. The neighbouring ParkedTipsInformationException uses 508.
      this.ErrorId = 507;  //Exceptions_Device_507_ParkedTipsProceeding
    }


    /// <summary>
    /// Initializes a new instance of the DraviTecException class
    /// </summary>
    /// <param name="captionParameters"></param>
    /// <param name="messageParameters"></param>
    /// <param name="helpParameters"></param>
    public ParkedTipsProceedingException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
      : base(captionParameters, messageParameters, helpParameters)
    {
      // Same 507 as the parameterless constructor, set after the base call.
      this.ErrorId = 507; //Exceptions_Device_507_ParkedTipsProceeding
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
      // Ok is the only option, so the operator acknowledges and cannot stop the run from this
      // message.
      statusMessage.AddAvailableOption(new OkOption());

      //set message
      statusMessage.MessageClass = MessageClass.Information;

      // The whole MessageParameters list is one element of the argument array.
      statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_ParkedTipsProceeding.Id, new object[] { MessageParameters });

      //set helpmessage
      statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_ParkedTipsProceeding_Help.Id, new object[] { HelpParameters });

      //set titlecaption
      statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_ParkedTipsProceeding_Caption.Id, new object[] { CaptionParameters });

      //return statusmessage
      return statusMessage;
    }

  }
}

using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Enums;
using DraviTec.Common.ObjectModel.Interfaces;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// //Verworfene Eppi befindet sich im PK oder der Liquid-Level-Check hat ergeben, dass die EppiÂ´s zahl im PK kleiner gleich 0
    /// </summary>
    /// <remarks>
    /// The logic is configured in MessagesResource.de / MessagesResource.en under the ErrorTable_InvNotEnoughLiquid
    /// resource file and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class InvNotEnoughLiquidException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvNotEnoughLiquidException"/> class.
        /// </summary>
        public InvNotEnoughLiquidException()
        {
            // Error number 483 is set the same way in both constructors.
            this.ErrorId = 483;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public InvNotEnoughLiquidException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The base constructor stores the three parameter lists before this error number is
            // set.
            this.ErrorId = 483;
        }

        /// <summary>
        /// Gets the status message and fill out the structure.
        /// </summary>
        /// <returns>Returns a StatusMessage instance.</returns>
        /// <value>Returns a StatusMessage instance.</value>
        /// <remarks>
        /// Attention: All options configured here must in the proceeding call chain must be configured in StatusMessagePresenter.FireErrorReceived.
        /// </remarks>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // The message needs the operator to act, and OK is the only option offered.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a software error, even though the condition concerns the amount
            // of liquid.
            statusMessage.MessageClass = MessageClass.SoftwareError;

                        
            // Message, help and caption each use their own key and their own parameter list, and
            // each list must match the placeholders in its resource text.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_InvNotEnoughLiquid.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_InvNotEnoughLiquid_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_InvNotEnoughLiquid_Caption.Id, CaptionParameters);

            return statusMessage;

        }
    }
}

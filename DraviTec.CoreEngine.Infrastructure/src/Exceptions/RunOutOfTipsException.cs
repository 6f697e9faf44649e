using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when the instrument runs out of tips.
    /// </summary>
    [Serializable]
    public class RunOutOfTipsException : DraviTecException
    {
        /// <summary>
        /// Chosen once in the constructor and never changed; it alone decides which options and
        /// texts the operator sees.
        /// </summary>
        private bool isCalibration;

        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RunOutOfTipsException()
        {
            //Set the default values
            ErrorId = 250;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        /// <param name="isCalibration">Is this exception for calibration?</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Require the default parameters.")]
        public RunOutOfTipsException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters, bool isCalibration = false) : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = 250;
            // Defaults to false, so callers that leave it out get the ordinary run messages with
            // Stop Run and Resume.
            this.isCalibration = isCalibration;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // Both branches need the operator to act, so the flag is set before the branch.
            var result = new StatusMessage
            {
                IsUserInterventionMessage = true
            };

            // Calibration and normal runs offer different responses and use separate message keys.
            if (isCalibration)
            {
                // During calibration the operator may resume after reloading tips or cancel the
                // calibration; no Stop Run option is given.
                result.AddAvailableOption(new ResumeOption());
                result.AddAvailableOption(new CancelOption());
                result.MessageClass = MessageClass.Error;

                result.Message = new DraviTecMessage(MessageKeys.CoreEngine_Calibration_RunOutOfTips.Id, MessageParameters);
                result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_Calibration_RunOutOfTips_Help.Id, HelpParameters);
                result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_Calibration_RunOutOfTips_Caption.Id, CaptionParameters);
            }
            else
            {
                // In a run the operator may stop the whole run or resume once tips are reloaded;
                // Stop Run is added first.
                result.AddAvailableOption(new StopRunOption());
                result.AddAvailableOption(new ResumeOption());
                result.MessageClass = MessageClass.Error;

                // Message, help and caption keys all come from the non-calibration set, so the
                // three texts stay consistent.
                result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunOutOfTips.Id, MessageParameters);
                result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunOutOfTips_Help.Id, HelpParameters);
                result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunOutOfTips_Caption.Id, CaptionParameters);
            }

            return result;
        }

        /// <summary>
        /// Gets the serialization info
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // isCalibration is written here so that it is carried by serialization.
            base.GetObjectData(info, context);
            info.AddValue("isCalibration", isCalibration);
        }

        /// <summary>
        /// Create the exception from serialized data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected RunOutOfTipsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            isCalibration = info.GetBoolean("isCalibration");
        }
    }
}

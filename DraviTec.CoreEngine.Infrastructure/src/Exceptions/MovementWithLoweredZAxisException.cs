using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception if the Z axis should move down while the Y axis should move
    /// </summary>
    [Serializable]
    public class MovementWithLoweredZAxisException : DraviTecException
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MovementWithLoweredZAxisException()
            : base()
        {
            // Both constructors set error number 504.
            ErrorId = 504;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public MovementWithLoweredZAxisException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 504;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            // Only the intervention flag is set; the message carries no text, help, caption,
            // options or class, regardless of run type.
            StatusMessage statusMessage = new StatusMessage();
            statusMessage.IsUserInterventionMessage = true;
            return statusMessage;
        }
    }
}

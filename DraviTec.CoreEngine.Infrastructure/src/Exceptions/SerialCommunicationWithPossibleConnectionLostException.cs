namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Exception if the serial communication is interrupted.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification = "PP:Ignored")]
    public class SerialCommunicationWithPossibleConnectionLostException : DraviTecException
    {
        private int errorNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.SerialCommunicationWithPossibleConnectionLostException"/> class.
        /// </summary>
        public SerialCommunicationWithPossibleConnectionLostException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.SerialCommunicationWithPossibleConnectionLostException"/> class.
        /// </summary>
        /// <param name="errorNumber">The error number.</param>
        public SerialCommunicationWithPossibleConnectionLostException(int errorNumber)
            : this()
        {
            // The number is stored first and then appended to MessageParameters, so it becomes the
            // last entry of that list at this point in construction.
            this.ErrorNumber = errorNumber;
            // Formatted with the current culture, so the digits shown in the message follow the
            // user's locale settings.
            this.MessageParameters.Add(Convert.ToString(errorNumber, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.SerialCommunicationWithPossibleConnectionLostException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public SerialCommunicationWithPossibleConnectionLostException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // Error id 151 is assigned only in this constructor; the other two constructors leave
            // ErrorId as the base class sets it.
            this.ErrorId = 151;
        }

        /// <summary>
        /// Gets the error number.
        /// </summary>
        public int ErrorNumber
        {
            // The setter is private, so the number can only be set through the constructor that
            // takes it.
            get { return this.errorNumber; }
            private set { this.errorNumber = value; }
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // A new StatusMessage is built on each call, so changing the parameter lists
            // afterwards affects only later calls.
            StatusMessage statusMessage = new StatusMessage();

            // The single Ok option leaves the user only to acknowledge the lost connection; there
            // is no retry choice here.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            statusMessage.MessageClass = MessageClass.Error;

            // The message, help and caption texts each take their own parameter list, in list
            // order, under separate resource keys.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationWithPossibleConnectionLostError.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <param name="captionParameters">The parameters for the caption text.</param>
        /// <param name="messageParameters">The parameters for the message text.</param>
        /// <param name="helpParameters">The parameters for the help text.</param>
        /// <returns>The status message.</returns>
        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
        {
            // AddRange appends to the lists this instance already holds, so calling this twice
            // repeats the parameters. Passing a null list throws ArgumentNullException before any
            // message is built.
            this.CaptionParameters.AddRange(captionParameters);
            this.MessageParameters.AddRange(messageParameters);
            this.HelpParameters.AddRange(helpParameters);

            // Delegates to the parameterless overload, so both overloads return the same options
            // and severity.
            return this.GetStatusMessage();
        }
    }
}

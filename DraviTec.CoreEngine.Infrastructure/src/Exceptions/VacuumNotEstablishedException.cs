using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumNotEstablishedException.
	/// </summary>
	[System.Serializable]
	public class VacuumNotEstablishedException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the VacuumNotEstablishedException class.
		/// </summary>
		public VacuumNotEstablishedException(): base()
		{
			// Error id 254 is set in both constructors; change them together.
			this.ErrorId = 254;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VacuumNotEstablishedException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public VacuumNotEstablishedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
			: base(captionParameters, messageParameters, helpParameters)
		{
			// Must match the parameterless constructor so both ways of raising report id 254.
			this.ErrorId = 254;
		}

		/// <summary>
		/// Create the <see cref="StatusMessage"/> to be displayed on GUI.
		/// The <see cref="MonitoringManager"/> is in charge to catch these DraviTecException and print the <see cref="IStatusMessageDisplayService"/>.
		/// </summary>
		/// <returns>The associated <see cref="StatusMessage"/>.</returns>
		public override StatusMessage GetStatusMessage()
		{
			StatusMessage retValue;


			retValue = new StatusMessage();
			retValue.IsUserInterventionMessage = true;

            // Retry and ignore are always offered, whatever state the instrument is in.
            retValue.AddAvailableOption(new RetryOption());
            retValue.AddAvailableOption(new IgnoreOption());
            // Manual interaction is offered only while the instrument is in
            // StazioniInDetectionMode.
            if (RobotState.MonitoringManager.Instrument.InstrumentState == Common.Infrastructure.InstrumentState.StazioniInDetectionMode)
            {
                retValue.AddAvailableOption(new ManualInteractionOption());
            }

            // Stop run uses the same state test, so outside StazioniInDetectionMode only retry and
            // ignore remain.
            if(RobotState.MonitoringManager.Instrument.InstrumentState == Common.Infrastructure.InstrumentState.StazioniInDetectionMode)
            {
                retValue.AddAvailableOption(new StopRunOption());
            }

            // Warning severity: the run may go on after retry or ignore.
            retValue.MessageClass = MessageClass.Warning;

			// Message, help and caption take separate parameter lists, one for each text.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablished.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablished_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablished_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

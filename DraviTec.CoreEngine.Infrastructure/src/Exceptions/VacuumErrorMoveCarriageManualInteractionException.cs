using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumErrorMoveCarriageManualInteractionException.
	/// </summary>
	[System.Serializable]
	public class VacuumErrorMoveCarriageManualInteractionException : DraviTecException
	{
		/// <summary>
		/// Initializes a new instance of the VacuumErrorMoveCarriageManualInteractionException class.
		/// </summary>
		public VacuumErrorMoveCarriageManualInteractionException(): base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VacuumErrorMoveCarriageManualInteractionException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public VacuumErrorMoveCarriageManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
			: base(captionParameters, messageParameters, helpParameters)
		{
		}

		/// <summary>
		/// Create the <see cref="StatusMessage"/> to be displayed on GUI.
		/// The <see cref="MonitoringManager"/> is in charge to catch these DraviTecException and print the <see cref="IStatusMessageDisplayService"/>.
		/// </summary>
		/// <returns>The associated <see cref="StatusMessage"/>.</returns>
		public override StatusMessage GetStatusMessage()
		{
			// This class sets no ErrorId in either constructor, so the base class decides the id.
			StatusMessage retValue;


			retValue = new StatusMessage();
			// Even an information message waits for the operator to answer.
			retValue.IsUserInterventionMessage = true;

			// A single OK choice: this message only confirms a manual step and never asks how to
			// continue.
			retValue.AddAvailableOption(new OkOption());
			// Information severity, unlike the fatal move-carriage fault that leads to this manual
			// step.
			retValue.MessageClass = MessageClass.Information;

			// These keys belong to the manual-interaction text, separate from the move-carriage
			// fault keys.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriageManualInteraction.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriageManualInteraction_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriageManualInteraction_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumSafetyOffException.
	/// </summary>
	[System.Serializable]
	public class VacuumSafetyOffException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the VacuumSafetyOffException class.
		/// </summary>
		public VacuumSafetyOffException(): base()
		{
			// Error id 267 is set in both constructors and must stay the same in each.
			this.ErrorId = 267;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VacuumSafetyOffException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public VacuumSafetyOffException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Kept equal to the parameterless constructor so both report id 267.
			this.ErrorId = 267;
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
			// Waits for the operator even though no choice but OK is given.
			retValue.IsUserInterventionMessage = true;

			// OK only: the operator acknowledges, with no choice to retry, ignore or stop.
			retValue.AddAvailableOption(new OkOption());
			// Fatal severity paired with a bare OK, so the message does not let the operator pick
			// how to go on.
			retValue.MessageClass = MessageClass.FatalError;

			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumSafetyOff.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumSafetyOff_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumSafetyOff_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumNotReleaseException.
	/// </summary>
	[System.Serializable]
	public class VacuumNotReleaseException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the VacuumNotReleaseException class.
		/// </summary>
		public VacuumNotReleaseException(): base()
		{
			// Error id 255 is set in both constructors; keep the two values equal.
			this.ErrorId = 255;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VacuumNotReleaseException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public VacuumNotReleaseException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Matches the parameterless constructor so the id does not depend on which constructor
			// is used.
			this.ErrorId = 255;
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
			// The operator must answer, and the option added next is the only answer.
			retValue.IsUserInterventionMessage = true;
			// Stop run is the only choice: no retry, ignore or manual interaction is offered.
			retValue.AddAvailableOption(new StopRunOption());
			// Warning severity, though the only way forward is stopping the run.
			retValue.MessageClass = MessageClass.Warning;

			// Each text is built from its own key and its own parameter list.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotRelease.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotRelease_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotRelease_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumNotEstablishedManualInteractionException.
	/// </summary>
	[System.Serializable]
	public class VacuumNotEstablishedManualInteractionException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the VacuumNotEstablishedManualInteractionException class.
		/// </summary>
		public VacuumNotEstablishedManualInteractionException() : base()
        {
			// Error id 501 is set in both constructors and must stay the same in each.
			this.ErrorId = 501;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VacuumNotEstablishedManualInteractionException"/> class.
        /// </summary>
        /// <param name="captionParameters">Parameters used to fill the caption holes.</param>
        /// <param name="messageParameters">Parameters used to fill the message holes.</param>
        /// <param name="helpParameters">Parameters used to fill the help holes.</param>
        public VacuumNotEstablishedManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Keep equal to the parameterless constructor's id so both ways of raising report
			// alike.
			this.ErrorId = 501;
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
			// Needs an operator answer even though the severity is only information.
			retValue.IsUserInterventionMessage = true;

			// OK is the only choice, so this message acknowledges a manual step and never offers
			// retry or stop.
			retValue.AddAvailableOption(new OkOption());
			// Information severity sets this apart from the warning raised when vacuum is not
			// established.
			retValue.MessageClass = MessageClass.Information;

			// Parameters fill placeholders in the message text; each text uses its own list.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablishedManualInteraction.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablishedManualInteraction_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumNotEstablishedManualInteraction_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

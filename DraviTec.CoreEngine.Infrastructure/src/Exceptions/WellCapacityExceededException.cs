using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class WellCapacityExceededException.
	/// </summary>
	[System.Serializable]
	public class WellCapacityExceededException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the WellCapacityExceededException class.
		/// </summary>
		public WellCapacityExceededException(): base()
		{
            // Error id 269 is set in both constructors and must stay the same in each.
            this.ErrorId = 269;

        }

		/// <summary>
		/// Initializes a new instance of the <see cref="WellCapacityExceededException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public WellCapacityExceededException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Keep equal to the parameterless constructor so the id does not depend on the
			// constructor used.
			this.ErrorId = 269;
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
			// The operator has to choose between the two options added next.
			retValue.IsUserInterventionMessage = true;

			// Ignore lets the run continue past the exceeded capacity; no retry is offered.
			retValue.AddAvailableOption(new IgnoreOption());
			retValue.AddAvailableOption(new StopRunOption());
			// Fatal severity, although ignoring is still allowed.
			retValue.MessageClass = MessageClass.FatalError;

			// Each text is filled from its own parameter list, so lists may differ in length.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_WellCapacityExceeded.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_WellCapacityExceeded_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_WellCapacityExceeded_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

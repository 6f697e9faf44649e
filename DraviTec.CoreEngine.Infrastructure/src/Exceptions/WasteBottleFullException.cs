using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class WasteBottleFullException.
	/// </summary>
	[System.Serializable]
	public class WasteBottleFullException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the WasteBottleFullException class.
		/// </summary>
		public WasteBottleFullException(): base()
		{
			// Error id 263 is set in both constructors; change them together.
			this.ErrorId = 263;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WasteBottleFullException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public WasteBottleFullException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Matches the parameterless constructor so both ways of raising report id 263.
			this.ErrorId = 263;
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
			// The operator must answer with one of the two options added next.
			retValue.IsUserInterventionMessage = true;
			// Retry is offered, for example once the bottle has been emptied; stop run ends it
			// instead.
			retValue.AddAvailableOption(new RetryOption());
			retValue.AddAvailableOption(new StopRunOption());
			// Warning severity, since retry lets the run continue.
			retValue.MessageClass = MessageClass.Warning;

			// Message, help and caption each use their own key and parameter list.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_WasteBottleFull.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_WasteBottleFull_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_WasteBottleFull_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

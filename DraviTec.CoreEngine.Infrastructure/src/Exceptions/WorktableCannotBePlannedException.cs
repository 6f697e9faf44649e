using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class WorktableCannotBePlannedException.
	/// </summary>
	[System.Serializable]
	public class WorktableCannotBePlannedException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the WorktableCannotBePlannedException class.
		/// </summary>
		public WorktableCannotBePlannedException(): base()
		{
			// Error id 402 is set in both constructors; change them together.
			this.ErrorId = 402;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WorktableCannotBePlannedException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public WorktableCannotBePlannedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Matches the parameterless constructor so both report id 402.
			this.ErrorId = 402;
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
			// Needs an operator answer even though OK is the only choice.
			retValue.IsUserInterventionMessage = true;

			// OK only: the operator acknowledges and picks no way to go on.
			retValue.AddAvailableOption(new OkOption());
			// Warning severity with no retry, ignore or stop choice.
			retValue.MessageClass = MessageClass.Warning;

			// Each text uses its own key and parameter list, so the three may be filled
			// differently.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_WorktableCannotBePlanned.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_WorktableCannotBePlanned_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_WorktableCannotBePlanned_Caption.Id, CaptionParameters);
			
			return retValue;
		}
	}
}

using System.Collections.Generic;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.CoreEngine.Infrastructure.Properties;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
	/// <summary>
	/// Class VacuumErrorDuringMoveCarriageException.
	/// </summary>
	[System.Serializable]
	public class VacuumErrorDuringMoveCarriageException : DraviTecException
	{
	   /// <summary>
		/// Initializes a new instance of the VacuumErrorDuringMoveCarriageException class.
		/// </summary>
		public VacuumErrorDuringMoveCarriageException():base()
		{
			// Error id 256 identifies this fault; both constructors set the same value, so change
			// them together.
			this.ErrorId = 256;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VacuumErrorDuringMoveCarriageException"/> class.
		/// </summary>
		/// <param name="captionParameters">Parameters used to fill the caption holes.</param>
		/// <param name="messageParameters">Parameters used to fill the message holes.</param>
		/// <param name="helpParameters">Parameters used to fill the help holes.</param>
		public VacuumErrorDuringMoveCarriageException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters): base(captionParameters, messageParameters, helpParameters)
		{
			// Must match the id in the parameterless constructor so a fault reads the same
			// whichever constructor raised it.
			this.ErrorId = 256;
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
			// Marks the message as one the operator must answer before the run goes on.
			retValue.IsUserInterventionMessage = true;

			// Manual interaction and stop run are the only choices offered; retry and ignore are
			// not.
			retValue.AddAvailableOption(new ManualInteractionOption());
			retValue.AddAvailableOption(new StopRunOption());
			// Shown as fatal even though the operator may still intervene by hand.
			retValue.MessageClass = MessageClass.FatalError;

			// Message, help and caption each take their own parameter list, so a missing list only
			// affects the text it fills.
			retValue.Message = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriage.Id, MessageParameters);
			retValue.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriage_Help.Id, HelpParameters);
			retValue.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_VacuumErrorMoveCarriage_Caption.Id, CaptionParameters);

			return retValue;
		}
	}
}

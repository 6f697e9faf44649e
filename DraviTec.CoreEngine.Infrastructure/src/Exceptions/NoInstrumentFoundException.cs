/*
 * Converts a no-instrument-found condition into a StatusMessage with its own class,
 * AVAILABLE_INSTRUMENT_MISSING, and a single Ok option. Both constructors set ErrorId to the
 * matching entry. The three-list constructor forwards the caption, message and help parameters to
 * the base, where GetStatusMessage reads them to fill in the texts.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.Properties;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoInstrumentFoundException : DraviTecException
    {
        public NoInstrumentFoundException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoInstrumentFound;
        }
        public NoInstrumentFoundException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoInstrumentFound;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            // The only builder in these files that uses AVAILABLE_INSTRUMENT_MISSING instead of
            // ERROR or USER_INTERVENTION_REQUIRED, so consumers can tell this case apart by class
            // alone.
            statusMessage.MessageClass = MessageClass.AVAILABLE_INSTRUMENT_MISSING;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentFound.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentFound_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoInstrumentFound_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}

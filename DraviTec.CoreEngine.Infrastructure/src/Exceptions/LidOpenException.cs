/*
 * Turns a lid-open condition into a StatusMessage that asks the user to intervene and is flagged
 * as a lid-open warning, in three variants. Both constructors set ErrorId to the lid-open entry.
 * The three-list constructor also passes the caption, message and help parameters to the base
 * class. GetStatusMessage is the overridable general case. The plan-run and ideal builders are
 * separate non-virtual methods, so a caller holding the exception has to choose one explicitly.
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
    public class LidOpenException : DraviTecException
    {
        /// <summary>
        /// The base parameterless constructor runs implicitly, so no text parameters are supplied
        /// here and only ErrorId is set.
        /// </summary>
        public LidOpenException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_LidOpen;
        }
        public LidOpenException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_LidOpen;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Resume is added before StopRun. The plan-run and ideal variants below offer Resume
            // alone.
            statusMessage.AddAvailableOption(new AvailableOption.ResumeOption());
            statusMessage.AddAvailableOption(new AvailableOption.StopRunOption());
            statusMessage.MessageClass = MessageClass.USER_INTERVENTION_REQUIRED;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen_Help.Id, HelpParameters);
            // The plan-run variant uses this same caption key. Only the ideal variant has its own
            // caption key.
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen_Caption.Id, CaptionParameters);

            // The specific lid-open flag and the generic warning flag are set together in all
            // three builders, on top of the USER_INTERVENTION_REQUIRED class.
            statusMessage.IsLidOpenWarning = true;
            statusMessage.IsWarningMessage = true;

            return statusMessage;
        }

        /// <summary>
        /// Kept as a method despite CA1024 because each call builds and returns a new
        /// StatusMessage. It differs from GetStatusMessage in offering only Resume and in using the
        /// plan-run message and help keys.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needed.")]
        public StatusMessage GetStatusMessageForPlanRun()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.ResumeOption());
            statusMessage.MessageClass = MessageClass.USER_INTERVENTION_REQUIRED;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen_PlanRun.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen_Help_PlanRun.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpen_Caption.Id, CaptionParameters);

            statusMessage.IsLidOpenWarning = true;
            statusMessage.IsWarningMessage = true;

            return statusMessage;
        }

        /// <summary>
        /// Has the same shape as the plan-run builder, but uses the ideal message, help and caption
        /// keys and also sets IsRunFinished.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needed.")]
        public StatusMessage GetStatusMessageForIdeal()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.ResumeOption());
            statusMessage.MessageClass = MessageClass.USER_INTERVENTION_REQUIRED;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_LidOpenIdeal.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpenIdeal_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_LidOpenIdeal_Caption.Id, CaptionParameters);

            statusMessage.IsLidOpenWarning = true;
            statusMessage.IsWarningMessage = true;
            // Only this variant assigns IsRunFinished. The other two leave it as the StatusMessage
            // constructor set it.
            statusMessage.IsRunFinished = true;

            return statusMessage;
        }
    }
}

/*
 * Reports missing planning information and, unlike its neighbours, lets the caller choose the
 * error id, which defaults to 400. GetStatusMessage always returns an Error-class message with
 * intervention on and a single OK option, and then picks its texts by id: 400 selects the
 * insufficient-planning keys, 490 selects the pipetting-parameters keys. The overload that takes
 * lists first appends them to the exception's stored parameters and then delegates to the
 * parameterless version.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Resources;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [System.Serializable]
    public class InsufficientPlanningInformationException : DraviTecException
    {
        public InsufficientPlanningInformationException()
            : base()
        {
            this.ErrorId = 400;
        }

        /// <summary>
        /// Lets the caller pick the id. Only 400 and 490 receive texts in GetStatusMessage; with
        /// any other value, the returned message keeps its intervention flag, option and class, but
        /// its three texts are not assigned by this class.
        /// </summary>
        public InsufficientPlanningInformationException(int errorId)
           : base()
        {
            this.ErrorId = errorId;
        }

        public InsufficientPlanningInformationException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 400;
        }

        /// <summary>
        /// Combines a chosen id with the three parameter lists. For example, id 490 with message
        /// parameters ["x"] produces a message built from the pipetting-parameters key with ["x"].
        /// </summary>
        public InsufficientPlanningInformationException(int errorId, List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = errorId;
        }

        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage()
        {
            var statusMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
            statusMessage.MessageClass = Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;

            // Only the id decides which key set is used, so the three texts always come from the
            // same case and are never a mix of both.
            switch (this.ErrorId)
            {
                case 400:
                    statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InsufficientPlanningInfo.Id, MessageParameters);
                    statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InsufficientPlanningInfo_Help.Id, HelpParameters);
                    statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_InsufficientPlanningInfo_Caption.Id, CaptionParameters);
                    break;
                case 490:
                    statusMessage.Message = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_PipettingParametersNull.Id, MessageParameters);
                    statusMessage.HelpMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_PipettingParametersNull_Help.Id, HelpParameters);
                    statusMessage.CaptionMessage = new DraviTec.Common.ObjectModel.DataModel.Monitoring.DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_PipettingParametersNull_Caption.Id, CaptionParameters);
                    break;
            }

            return statusMessage;
        }

        /// <summary>
        /// Appends rather than replaces. If MessageParameters already holds ["A"], passing ["B"]
        /// builds the body with ["A","B"], and calling again with ["B"] gives ["A","B","B"] because
        /// the stored list keeps growing.
        /// </summary>
        public override DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage GetStatusMessage(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
        {
            // A null list is skipped, so passing null for any of the three leaves that stored list
            // as it was.
            if (captionParameters != null)
                this.CaptionParameters.AddRange(captionParameters);

            if (messageParameters != null)
                this.MessageParameters.AddRange(messageParameters);

            if (helpParameters != null)
                this.HelpParameters.AddRange(helpParameters);

            // Delegating here keeps the id-based key choice in one place, so both overloads
            // produce the same texts for the same id and parameters.
            return GetStatusMessage();
        }
    }
}

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using DraviTec.Common.ObjectModel.Interfaces;

    /// <summary>
    /// A message of the engine to the application: its class, its text, help and caption, the
    /// options the operator may choose from and the option chosen.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(OkOption))]
    [KnownType(typeof(RetryOption))]
    [KnownType(typeof(StopRunOption))]
    [KnownType(typeof(IgnoreOption))]
    [KnownType(typeof(CancelOption))]
    [KnownType(typeof(ManualInteractionOption))]
    [KnownType(typeof(RefillOption))]
    [KnownType(typeof(ResumeOption))]
    [KnownType(typeof(EjectTipAndRetryOption))]
    [KnownType(typeof(YesOption))]
    [KnownType(typeof(NoOption))]
    [KnownType(typeof(WaitOption))]
    [KnownType(typeof(CloseImmediatelyOption))]
    [KnownType(typeof(MoveToSafetyPositionOption))]
    [KnownType(typeof(ProceedOption))]
    [KnownType(typeof(StopVacuumOption))]
    [KnownType(typeof(RedoVacuumOption))]
    public class StatusMessage
    {
        public StatusMessage()
        {
            AvailableOptions = new List<IAvailableOption>();
            Time = DateTime.Now;
        }

        /// <summary>
        /// A message whose text is the message key with the given id.
        /// </summary>
        public StatusMessage(MessageClass messageClass, bool isUserInterventionMessage, int messageId, params object[] parameters)
            : this()
        {
            MessageClass = messageClass;
            IsUserInterventionMessage = isUserInterventionMessage;
            Message = new DraviTecMessage(messageId, parameters);
        }

        [DataMember(Name = "MessageClass")]
        public MessageClass MessageClass { get; set; }

        [DataMember(Name = "IsUserInterventionMessage")]
        public bool IsUserInterventionMessage { get; set; }

        [DataMember(Name = "IsWarningMessage")]
        public bool IsWarningMessage { get; set; }

        [DataMember(Name = "IsLidOpenWarning")]
        public bool IsLidOpenWarning { get; set; }

        [DataMember(Name = "IsRunFinished")]
        public bool IsRunFinished { get; set; }

        [DataMember(Name = "IsPause")]
        public bool IsPause { get; set; }

        [DataMember(Name = "ShowPausePopup")]
        public bool ShowPausePopup { get; set; }

        /// <summary>
        /// Whether the message is a status of the engine, shown in the busy dialog.
        /// </summary>
        [DataMember(Name = "IsStatusMessage")]
        public bool IsStatusMessage { get; set; }

        /// <summary>
        /// Whether the status message closes the busy dialog instead of showing its text.
        /// </summary>
        [DataMember(Name = "CloseBusyDialog")]
        public bool CloseBusyDialog { get; set; }

        [DataMember(Name = "Time")]
        public DateTime Time { get; set; }

        [DataMember(Name = "Message")]
        public DraviTecMessage Message { get; set; }

        [DataMember(Name = "HelpMessage")]
        public DraviTecMessage HelpMessage { get; set; }

        [DataMember(Name = "CaptionMessage")]
        public DraviTecMessage CaptionMessage { get; set; }

        /// <summary>
        /// The options offered to the operator, in the order they were added.
        /// </summary>
        [DataMember(Name = "AvailableOptions")]
        [XmlIgnore]
        public List<IAvailableOption> AvailableOptions { get; private set; }

        /// <summary>
        /// The option the operator chose; null while no answer is given.
        /// </summary>
        [DataMember(Name = "SelectedOption")]
        [XmlIgnore]
        public IAvailableOption SelectedOption { get; set; }

        /// <summary>
        /// The text of <see cref="Message"/>, resolved from the resources.
        /// </summary>
        public RalsatraMessage RalsatraMessage
        {
            get { return Message == null ? null : Message.ToRalsatraMessage(); }
        }

        public RalsatraMessage RalsatraHelpMessage
        {
            get { return HelpMessage == null ? null : HelpMessage.ToRalsatraMessage(); }
        }

        public RalsatraMessage RalsatraCaptionMessage
        {
            get { return CaptionMessage == null ? null : CaptionMessage.ToRalsatraMessage(); }
        }

        /// <summary>
        /// Offers an option to the operator. An option of a type already offered is not added twice.
        /// </summary>
        public void AddAvailableOption(IAvailableOption option)
        {
            if (option == null)
                throw new ArgumentNullException("option");

            if (!AvailableOptions.Exists(o => o.GetType() == option.GetType()))
            {
                AvailableOptions.Add(option);
            }
        }

        public override string ToString()
        {
            return Message == null ? string.Empty : Message.ToString();
        }
    }
}

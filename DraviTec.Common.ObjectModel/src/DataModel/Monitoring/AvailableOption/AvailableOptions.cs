/*
 * Defines twelve IAvailableOption classes that share one shape: a private nullable bool, a public
 * property that exposes it as a named data member, and a ToString that returns the class name as a
 * literal. The classes share nothing beyond the interface, so code holding an IAvailableOption
 * tells them apart by runtime type or by the ToString text. Each bool? has three states: it is
 * null until something assigns it, then true or false. A deserialized object whose element is
 * missing also keeps null.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption
{
    using System;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.Interfaces;

    #region OkOption

    /// <summary>
    /// [Serializable] lets formatters that copy fields carry the private ok field, while
    /// DataContract sends only the property marked DataMember.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OkOption : IAvailableOption
    {
        #region Fields

        private bool? ok;
        #endregion

        #region Properties

        /// <summary>
        /// The explicit Name fixes the wire element as Ok, so renaming the C# property does not
        /// change the contract.
        /// </summary>
        [DataMember(Name = "Ok")]
        public bool? Ok
        {
            get { return this.ok; }
            set { this.ok = value; }
        }
        #endregion

        /// <summary>
        /// A literal rather than GetType().Name, so the text does not follow a class rename; keep
        /// it matching the type name.
        /// </summary>
        public override string ToString()
        {
            return "OkOption";
        }
    }
    #endregion

    #region RetryOption

    /// <summary>
    /// Same pattern as OkOption. EmitDefaultValue is left at true, so a null Retry is still written
    /// as a nil element.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RetryOption : IAvailableOption
    {
        #region Fields

        private bool? retry;
        #endregion

        #region Properties

        [DataMember(Name = "Retry")]
        public bool? Retry
        {
            get { return this.retry; }
            set { this.retry = value; }
        }
        #endregion

        public override string ToString()
        {
            return "RetryOption";
        }
    }
    #endregion

    #region StopRunOption

    /// <summary>
    /// StopRun is the only member; it carries no reference to a run, only the nullable flag.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StopRunOption : IAvailableOption
    {
        #region Fields

        private bool? stopRun;
        #endregion

        #region Properties

        [DataMember(Name = "StopRun")]
        public bool? StopRun
        {
            get { return this.stopRun; }
            set { this.stopRun = value; }
        }
        #endregion

        public override string ToString()
        {
            return "StopRunOption";
        }
    }
    #endregion

    #region IgnoreOption

    /// <summary>
    /// Only the type and its nullable Ignore flag are sent; nothing here records what is being
    /// ignored.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IgnoreOption : IAvailableOption
    {
        #region Fields

        private bool? ignore;
        #endregion

        #region Properties

        [DataMember(Name = "Ignore")]
        public bool? Ignore
        {
            get { return this.ignore; }
            set { this.ignore = value; }
        }
        #endregion

        public override string ToString()
        {
            return "IgnoreOption";
        }
    }
    #endregion

    #region CancelOption

    /// <summary>
    /// A default instance reports null, not false, so callers test HasValue or compare with true
    /// before acting on Cancel.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CancelOption : IAvailableOption
    {
        #region Fields

        private bool? cancel;
        #endregion

        #region Properties

        [DataMember(Name = "Cancel")]
        public bool? Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }
        #endregion

        public override string ToString()
        {
            return "CancelOption";
        }
    }
    #endregion

    #region ManualInteractionOption

    /// <summary>
    /// Its ToString text matches the class name exactly, as in every class of this file.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ManualInteractionOption : IAvailableOption
    {
        #region Fields

        private bool? manualInteraction;
        #endregion

        #region Properties

        [DataMember(Name = "ManualInteraction")]
        public bool? ManualInteraction
        {
            get { return this.manualInteraction; }
            set { this.manualInteraction = value; }
        }
        #endregion

        public override string ToString()
        {
            return "ManualInteractionOption";
        }
    }
    #endregion

    #region RefillOption

    /// <summary>
    /// The element name is set explicitly, but the data contract namespace comes from the CLR
    /// namespace, so moving the class changes the contract.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RefillOption : IAvailableOption
    {
        #region Fields

        private bool? refill;
        #endregion

        #region Properties

        [DataMember(Name = "Refill")]
        public bool? Refill
        {
            get { return this.refill; }
            set { this.refill = value; }
        }
        #endregion

        public override string ToString()
        {
            return "RefillOption";
        }
    }
    #endregion

    #region ResumeOption

    /// <summary>
    /// The Resume setter stores any of null, true or false without checks.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ResumeOption : IAvailableOption
    {
        #region Fields

        private bool? resume;
        #endregion

        #region Properties

        [DataMember(Name = "Resume")]
        public bool? Resume
        {
            get { return this.resume; }
            set { this.resume = value; }
        }
        #endregion

        public override string ToString()
        {
            return "ResumeOption";
        }
    }
    #endregion

    #region EjectTipAndRetryOption

    /// <summary>
    /// One flag covers both actions; the wire name EjectTipAndRetry is a single element, not two.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EjectTipAndRetryOption : IAvailableOption
    {
        #region Fields

        private bool? ejectTipAndRetry;
        #endregion

        #region Properties

        [DataMember(Name = "EjectTipAndRetry")]
        public bool? EjectTipAndRetry
        {
            get { return this.ejectTipAndRetry; }
            set { this.ejectTipAndRetry = value; }
        }
        #endregion

        public override string ToString()
        {
            return "EjectTipAndRetryOption";
        }
    }
    #endregion

    #region YesOption

    /// <summary>
    /// YesOption and NoOption are separate types, each with its own flag, rather than one bool, so
    /// an option list can hold both.
    /// </summary>
    [Serializable]
    [DataContract]
    public class YesOption : IAvailableOption
    {
        #region Fields

        private bool? yes;
        #endregion

        #region Properties

        [DataMember(Name = "Yes")]
        public bool? Yes
        {
            get { return this.yes; }
            set { this.yes = value; }
        }
        #endregion

        public override string ToString()
        {
            return "YesOption";
        }
    }
    #endregion

    #region NoOption

    [Serializable]
    [DataContract]
    public class NoOption : IAvailableOption
    {
        #region Fields

        private bool? no;
        #endregion

        #region Properties

        [DataMember(Name = "No")]
        public bool? No
        {
            get { return this.no; }
            set { this.no = value; }
        }
        #endregion

        public override string ToString()
        {
            return "NoOption";
        }
    }
    #endregion

    #region WaitOption

    /// <summary>
    /// Like the other eleven, it has no constructor, so its Wait flag starts as null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaitOption : IAvailableOption
    {
        #region Fields

        private bool? wait;
        #endregion

        #region Properties

        [DataMember(Name = "Wait")]
        public bool? Wait
        {
            get { return this.wait; }
            set { this.wait = value; }
        }
        #endregion

        public override string ToString()
        {
            return "WaitOption";
        }
    }
    #endregion
}

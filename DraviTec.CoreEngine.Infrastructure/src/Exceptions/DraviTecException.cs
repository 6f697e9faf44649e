using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public abstract class DraviTecException : Exception
    {
        /// <summary>
        /// Parameter lists always start empty, never null, so subclasses can pass them straight
        /// into messages.
        /// </summary>
        protected DraviTecException() : base()
        {
            CaptionParameters = new List<string>();
            MessageParameters = new List<string>();
            HelpParameters = new List<string>();
        }

        /// <summary>
        /// Null arguments are skipped; the given items are copied into the lists this object owns,
        /// so later changes to the caller's lists do not show here.
        /// </summary>
        protected DraviTecException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : this()
        {
            if (captionParameters != null)
            {
                CaptionParameters.AddRange(captionParameters);
            }
            if (messageParameters != null)
            {
                MessageParameters.AddRange(messageParameters);
            }
            if (helpParameters != null)
            {
                HelpParameters.AddRange(helpParameters);
            }
        }

        /// <summary>
        /// Create the exception from serialized data; the parameter lists start empty.
        /// </summary>
        protected DraviTecException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            CaptionParameters = new List<string>();
            MessageParameters = new List<string>();
            HelpParameters = new List<string>();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Retrieve the exception object state data.
            base.GetObjectData(info, context);
        }

        public int ErrorId { get; set; }

        /// <summary>
        /// The kind of fault; <see cref="ErrorCategory.None"/> unless the thrower sets it.
        /// </summary>
        public ErrorCategory Category { get; set; }

        /// <summary>
        /// The text shown to the user; a caller may replace it with a formatted text.
        /// </summary>
        public string InformationForUser { get; set; }

        /// <summary>
        /// The kind of run the exception arose in; the status messages of several subclasses
        /// depend on it.
        /// </summary>
        public DraviTec.Common.ObjectModel.Enumerations.RunType RunType { get; set; }

        public List<string> CaptionParameters { get; private set; }
        public List<string> MessageParameters { get; private set; }
        public List<string> HelpParameters { get; private set; }

        /// <summary>
        /// Each subclass builds a new status message from the current parameter lists.
        /// </summary>
        public abstract StatusMessage GetStatusMessage();

        /// <summary>
        /// Adds to the existing parameters instead of replacing them, so calling this twice with
        /// the same lists duplicates entries in the built message.
        /// </summary>
        public virtual StatusMessage GetStatusMessage(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
        {
            if (captionParameters != null)
            {
                CaptionParameters.AddRange(captionParameters);
            }
            if (messageParameters != null)
            {
                MessageParameters.AddRange(messageParameters);
            }
            if (helpParameters != null)
            {
                HelpParameters.AddRange(helpParameters);
            }

            return GetStatusMessage();
        }
    }
}

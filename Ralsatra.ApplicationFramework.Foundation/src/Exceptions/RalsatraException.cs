using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Resources;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// The default Ralsatra exception.
    /// 
    /// </summary>
    [Serializable]
    public class RalsatraException : Exception
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraException"/> class.
        /// </summary>
        public RalsatraException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public RalsatraException(RalsatraMessageBase message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public RalsatraException(RalsatraMessageBase message, Exception innerException)
            : base("<::not used::>", innerException)
        {
            // The base message is only a placeholder, because Message is overridden to return the
            // wrapper's text. The base text only shows up in the fallback when the wrapper is
            // null, and then it is this placeholder.
            this.MessageWrapper = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected RalsatraException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ralsatra message wrapper.
        /// </summary>
        /// <value>The ralsatra message wrapper.</value>
        public virtual RalsatraMessageBase MessageWrapper
        {
            get;
            // Within this class it is assigned only by the constructor, so the wrapper cannot
            // change after construction.
            private set;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public override string Message
        {
            get
            {
                // A null wrapper comes from the parameterless or serialization constructor, or
                // from passing null explicitly.
                if (this.MessageWrapper != null)
                {
                    return this.MessageWrapper.ToString();
                }

                //NOTE: many exceptions do not use the message wrapper, because
                //      instead the standard message parameter is assigned strings
                //      from resource classes.
                //      In such cases the inherited Message property is used.
                //      (Because the resources are instances of the RalsatraResource class)
                return "<null - no message wrapper set>" + Environment.NewLine + "<orignal message: [" + base.Message + "]>";
            }
        }

        #endregion

        #region ToString

        /// <summary>
        /// Contructs a string which represents the exception.
        /// </summary>
        /// <remarks>Same as calling <code>ToString(CultureInfo.CurrentCulture)</code></remarks>
        public override string ToString()
        {
            // The default report includes everything: header, message, class name and stack trace,
            // repeated for each inner exception.
            return ToString(System.Globalization.CultureInfo.CurrentCulture, this, ExceptionOutputModes.MessageTextAndClassNameAndHeaderAndStackTrace);
        }

        /// <summary>
        /// Contructs a string which represents the exception.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>A string describing the exception.</returns>
        public string ToString(System.Globalization.CultureInfo cultureInfo)
        {
            return ToString(cultureInfo, this, ExceptionOutputModes.MessageTextAndClassNameAndHeaderAndStackTrace);
        }


        /// <summary>
        /// Contructs a string which represents the exception.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>A string describing the exception.</returns>
        public string ToString(System.Globalization.CultureInfo cultureInfo, ExceptionOutputModes mode)
        {
            return ToString(cultureInfo, this, mode);
        }

        /// <summary>
        /// Contructs a string which represents a given exception.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="ex">The exception.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>A string describing the exception.</returns>
        public static string ToString(System.Globalization.CultureInfo cultureInfo, Exception ex, ExceptionOutputModes mode)
        {
            return ToString(cultureInfo, ex, mode, false);
        }

        /// <summary>
        /// Contructs a string which represents a given exception.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="innerException">if set to <c>true</c> [inner exception].</param>
        /// <returns>A string describing the exception.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "FileVersionInfo only used in DEBUG.")]
        private static string ToString(System.Globalization.CultureInfo cultureInfo, Exception ex, ExceptionOutputModes mode, bool innerException)
        {
            System.Text.StringBuilder exceptionString = new System.Text.StringBuilder();

            #region Create header

            // The header is written once, for the outermost exception only. Recursive calls pass
            // innerException = true, which suppresses it.
            if (((mode & ExceptionOutputModes.Header) > 0) && !innerException)
            {
                // This returns the assembly holding this class, not the entry assembly. The
                // location and version in the header therefore describe this framework library.
                var mainAssem = Assembly.GetExecutingAssembly();

                var version = mainAssem.GetName().Version;

                var msg = new RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RalsatraException_Header,
                    mainAssem.Location,
                    AppDomain.CurrentDomain.FriendlyName,
                    Thread.CurrentThread.ManagedThreadId,
                    Thread.CurrentPrincipal.Identity.Name,
                    Environment.WorkingSet,
                    Thread.CurrentThread.CurrentCulture.DisplayName,
                    Thread.CurrentThread.CurrentUICulture.DisplayName,
                    version.Major,
                    version.Minor,
                    version.Build,
                    version.Revision,
                    Environment.OSVersion.VersionString,
                    Environment.Version.Major,
                    Environment.Version.Minor,
                    Environment.Version.Revision,
                    Environment.Version.Build);

                // The header is always formatted with the invariant culture, whatever cultureInfo
                // is passed. Numbers such as the working set and version parts then read the same
                // in every report.
                exceptionString.Append(msg.ToString(System.Globalization.CultureInfo.InvariantCulture));
                exceptionString.Append(Environment.NewLine);
            }

            #endregion 

            #region Exception text

            // Duplicates are skipped only when mode is exactly MessageText. With any other flag
            // combined, the message is written at every level. The comparison uses Message, which
            // for wrappers is ToString() without a culture, while the output uses cultureInfo.
            if ((mode & ExceptionOutputModes.MessageText) > 0)
            {
                //Only add the message text if it differs from that of the inner exception, or if
                //this is not the inner exception.
                //By doing this the duplicate representation of the same message text is avoided.
                //(The message text of most Ralsatra exceptions are simply copied to the existing Message-property
                //of the exception class).
                if ((mode != ExceptionOutputModes.MessageText)
                    || (ex.InnerException == null)
                    || (ex.Message != ex.InnerException.Message))
                {
                    // A separator is added only after earlier text, so the report never starts
                    // with a blank line.
                    if (exceptionString.Length > 0)
                    {
                        exceptionString.Append(Environment.NewLine);
                    }

                    //For Ralsatra exceptions the message text resides in the MessageWrapper.
                    RalsatraException qEx = ex as RalsatraException;
                    if (qEx != null)
                    {
                        RalsatraMessageBase exMsg = qEx.MessageWrapper;
                        // With no wrapper this writes "<null>", not the fallback text from
                        // Message. The base message therefore never appears here for these
                        // exceptions.
                        string messageText = (exMsg != null) ? exMsg.ToString(cultureInfo) : "<null>";
                        exceptionString.Append(messageText);
                    }
                    else //Standard exception. Message text is in Message property.
                    {
                        exceptionString.Append(ex.Message);
                    }
                }
            }
            #endregion

            #region ClassName

            if ((mode & ExceptionOutputModes.ClassName) > 0)
            {
                if (exceptionString.Length > 0)
                {
                    exceptionString.Append(Environment.NewLine);
                }

                exceptionString.Append(ex.GetType().FullName);
            }
            #endregion

            #region Stacktrace

            if ((mode & ExceptionOutputModes.StackTrace) > 0)
            {
                if (exceptionString.Length > 0)
                {
                    exceptionString.Append(Environment.NewLine);
                }

                // StackTrace is null for an exception that was never thrown, and appending null
                // adds nothing.
                exceptionString.Append(ex.StackTrace);
            }
            #endregion

            #region Inner exceptions

            // This recurses down the whole inner chain with the same mode. Each level is separated
            // by an empty line, so recursion depth equals the chain length.
            Exception innerEx = ex.InnerException;

            if (innerEx != null)
            {
                if (exceptionString.Length > 0)
                {
                    exceptionString.Append(Environment.NewLine);
                    exceptionString.Append(Environment.NewLine);
                }

                // Passing true suppresses the header and marks this level as inner for the
                // duplicate check above.
                exceptionString.Append(ToString(cultureInfo, innerEx, mode, true));
            }

            #endregion

            return exceptionString.ToString();
        }
        #endregion
    }
}

namespace DraviTec.CoreApp.Utility.ContextHelp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Resources;
    using System.Configuration;

    /// <summary>
    /// This class represents a custom context help for DraviTec architecture applications.
    /// For more detail read the inline documentation of IHelpWrapper interface.
    /// </summary>
    public class HelpWrapService : ServiceBase, IQGHelpWrapper
    {
        #region public

        /// <summary>
        /// Gets a list of registered MenuEntries.
        /// </summary>
        public IList<HelpMenuEntry> HelpMenuEntries
        {
            // Built from the pool, not from every registered file. It stays empty until
            // CreateHelpFilePool has run, and a new list is returned on each call.
            get { return this.helpFilePool.Select(khf => khf.MenuEntry).ToList(); }
        }

        /// <summary>
        /// Adds the global context.
        /// </summary>
        /// <param name="helpMenuEntry">The QG help menu entry.</param>
        /// <param name="path">The path.</param>
        /// <param name="cultureKey">The culture key.</param>
        /// <param name="defaultTopic">The default topic.</param>
        [Tag("ServiceCall")]
        public void AddGlobalContext(QGHelpMenuEntry helpMenuEntry, string path, string cultureKey, string defaultTopic)
        {
            // if one of the input parameters is empty do nothing.
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(cultureKey) || string.IsNullOrWhiteSpace(defaultTopic))
            {
                return;
            }

            // Create a entire path from context
            path = Path.GetFullPath(path);

            // if file not exist log information and continue
            if (!File.Exists(path))
            {
                this.logger.Log(
                    RalsatraLogLevel.Alert,
                    RalsatraLogCategory.Configuration,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_FileNotFound_msg, new object[] { path, helpMenuEntry.GlobalContext }));
                // A missing file is logged as an alert and not registered, so its context can only
                // reach the pool through another registered file.
                return;
            }

            // The culture is resolved only after the file check, so an invalid culture key on a
            // missing file is never reported.
            var contextCulture = this.FindCultureInfo(helpMenuEntry, cultureKey);

            var item = new HelpContextItem(helpMenuEntry, path, contextCulture, defaultTopic);

            // This only registers the file. The item reaches helpFilePool, and so the help
            // display, only when CreateHelpFilePool selects it.
            this.knownHelpFiles.Add(item);
        }

        /// <summary>
        /// Adds the global context.
        /// </summary>
        /// <param name="helpMenuEntry">The QG help menu entry.</param>
        /// <param name="path">The path.</param>
        /// <param name="cultureKey">The culture key.</param>
        /// <param name="defaultTopic">The default topic.</param>
        [Tag("ServiceCall")]
        public void AddGlobalContext(HelpMenuEntry helpMenuEntry, string path, string cultureKey, string defaultTopic)
        {
            // if one of the input parameters is empty do nothing.
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(cultureKey) || string.IsNullOrWhiteSpace(defaultTopic))
            {
                return;
            }

            // Create a entire path from context
            path = Path.GetFullPath(path);

            // if file not exist log information and continue
            if (!File.Exists(path))
            {
                this.logger.Log(
                    RalsatraLogLevel.Alert,
                    RalsatraLogCategory.Configuration,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_FileNotFound_msg, new object[] { path, helpMenuEntry.GlobalContext }));
                return;
            }

            // Same steps as the QGHelpMenuEntry overload. Items added with a plain HelpMenuEntry
            // are kept but never pooled, because CreateHelpFilePool only takes QGHelpMenuEntry
            // items.
            var contextCulture = this.FindCultureInfo(helpMenuEntry, cultureKey);

            var item = new HelpContextItem(helpMenuEntry, path, contextCulture, defaultTopic);

            this.knownHelpFiles.Add(item);
        }

        /// <summary>
        /// An unknown culture key is logged as an alert and replaced by the invariant culture, so
        /// one bad key does not stop the file from being registered.
        /// </summary>
        private CultureInfo FindCultureInfo(HelpMenuEntry helpMenuEntry, string cultureKey)
        {
            try
            {
                return CultureInfo.GetCultureInfo(cultureKey);
            }
            catch (CultureNotFoundException)
            {
                this.logger.Log(
                    RalsatraLogLevel.Alert,
                    RalsatraLogCategory.Configuration,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_InvalidCulture_msg, new object[] { cultureKey, helpMenuEntry.GlobalContext }));

                return CultureInfo.InvariantCulture;
            }
        }

        /// <summary>
        /// A generic help call. The help screen will be opened with an index page.
        /// </summary>
        [Tag("ServiceCall")]
        public void ShowHelp()
        {
            // Nothing is pooled until CreateHelpFilePool has run; until then this only logs at
            // debug level. Otherwise the first pool item is opened without a chapter suffix, so
            // the file's own start page shows.
            if (this.helpFilePool.Count == 0)
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_HelpPoolEmpty_msg, new object[0]));

                return;
            }

            // Get the first help file
            var helpFileItem = this.helpFilePool.First();

            // Get full path to help file
            var chapter = helpFileItem.PathToHelpFile;

            // Open html file with correct chapter
            this.OpenChapter(chapter);
        }

        /// <summary>
        /// A specific help call for a predefined context. The help screen will be opened with default
        /// chapter found in configuration at a well known place.
        /// </summary>
        /// <param name="globalContext">The context the help should be loaded for.</param>
        [Tag("ServiceCall")]
        public void ShowHelpFile(string globalContext)
        {
            if (this.helpFilePool.Count == 0)
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_HelpPoolEmpty_msg, new object[0]));

                return;
            }

            // if set context empty stop trying.
            if (string.IsNullOrWhiteSpace(globalContext))
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_EmptyContextOrChapter_msg, new object[0]));

                // load mainid
                this.ShowHelp();
                return;
            }

            // A "Common" context is mapped to the instrument's own context. The InstrumentType
            // setting is compared exactly, so a missing or differently cased value selects "QG".
            if (globalContext == "Common")
            {
                if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
                {
                    globalContext = "QCHT";
                }
                else
                {
                    globalContext = "QG";
                }
            }

            // find instrument to context assign
            var helpFilePoolItem = this.helpFilePool.FirstOrDefault(hf => hf.MenuEntry.GlobalContext == globalContext);

            // An unknown context still opens help, using the main file from ShowHelp, after a
            // debug log.
            if (helpFilePoolItem == null)
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_ContextUnknown_msg, new object[] { globalContext }));

                // load mainid
                this.ShowHelp();
                return;
            }

            // discover default chapter value
            var defaultTopic = helpFilePoolItem.DefaultChapter;

            // Chapters may be configured with or without the extension. The check ignores case, so
            // "Run.HTML" is kept and "Run" becomes "Run.html".
            if (!defaultTopic.EndsWith(Extension, StringComparison.OrdinalIgnoreCase))
            {
                defaultTopic = defaultTopic + Extension;
            }

            var chapter = helpFilePoolItem.PathToHelpFile + "::/" + defaultTopic;

            // Open html file with correct chapter
            this.OpenChapter(chapter);
        }

        /// <summary>
        /// A specific help call for a specific topic and context. The help screen will be opened with passed chapter.
        /// </summary>
        /// <param name="globalContext">The context of the help system to open.</param>
        /// <param name="topic">The chapter to be opened.</param>
        [Tag("ServiceCall")]
        public void ShowHelpTopic(string globalContext, string topic)
        {
            // Step 0 Test for global empty help pool.
            if (this.helpFilePool.Count == 0)
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_HelpPoolEmpty_msg, new object[0]));

                return;
            }

            // Step 1 Exit possibility. Test global context is empty stop trying to get any context or chapter and open with default
            if (string.IsNullOrWhiteSpace(globalContext))
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_EmptyContextOrChapter_msg, new object[0]));

                // Load with Main chapter and Main context
                this.ShowHelp();
                return;
            }

            // Same "Common" mapping as in ShowHelpFile; both must stay in step.
            if (globalContext == "Common")
            {
                if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
                {
                    globalContext = "QCHT";
                }
                else
                {
                    globalContext = "QG";
                }
            }

            // Step 2 Initialize second search. 
            // The file to open with Defaulkt Chapter.
            // if context is set, or chapter empty but context and is equal
            // load with context default chapter and passed context
            HelpContextItem qgcentry = null;

            // if topic is empty load context default topic and context
            if (string.IsNullOrWhiteSpace(topic))
            {
                this.logger.Log(
                    RalsatraLogLevel.Debug,
                    RalsatraLogCategory.UIPresentation,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_EmptyContextOrChapter_msg, new object[0]));

                // The entry found here is kept so step 3 does not search again. An unknown context
                // with an empty topic goes straight to ShowHelp without the ContextUnknown log.
                qgcentry = this.helpFilePool.FirstOrDefault(hf => hf.MenuEntry.GlobalContext == globalContext);

                if (qgcentry != null)
                {
                    topic = qgcentry.DefaultChapter;
                }
                else
                {
                    this.ShowHelp();
                    return;
                }
            }

            // Step 3.
            // if context and topic is not empty
            // The file to open with Default Chapter needs to load because topic is not equal with
            // default context topic or context is not true global context value
            if (qgcentry == null)
            {
                // Reached only with a non-empty topic. The topic is used as passed, even when it
                // differs from the context's default chapter.
                qgcentry = this.helpFilePool.FirstOrDefault(hf => hf.MenuEntry.GlobalContext == globalContext);

                if (qgcentry == null)
                {
                    this.logger.Log(
                        RalsatraLogLevel.Debug,
                        RalsatraLogCategory.UIPresentation,
                        new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_ContextUnknown_msg, new object[] { globalContext }));

                    // load mainid
                    this.ShowHelp();
                    return;
                }
            }

            // Same extension rule as ShowHelpFile. A topic that was empty is now the default
            // chapter and gets the extension too.
            if (!topic.EndsWith(Extension, StringComparison.OrdinalIgnoreCase))
            {
                topic = topic + Extension;
            }

            var chapter = qgcentry.PathToHelpFile + "::/" + topic;

            // Open html file with chapter
            this.OpenChapter(chapter);
        }

        /// <summary>
        /// Create help pools for all console instruments.
        /// </summary>
        [Tag("ServiceCall")]
        public void CreateHelpFilePool()
        {
            // assume that all contexts are added and created
            InstrumentType instrument = InstrumentType.UND;
            // Any other or missing setting leaves UND, so only entries registered for UND are
            // pooled.
            if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
            {
                instrument = InstrumentType.QIAcubeHT;
            }

            // get unique list of GlobalContext instances for caontext list
            var globalContexts = this.knownHelpFiles.Select(kh => kh.MenuEntry.GlobalContext).Distinct();

            // get selected Culture
            var currentCulture = CultureInfo.CurrentUICulture.Name;

            // iterate over the context instances
            foreach (var globalContext in globalContexts)
            {
                // for each context get the currect page and attach ot help pool if exist
                var item = this.knownHelpFiles.FirstOrDefault(
                        kh => kh.MenuEntry.GlobalContext == globalContext && kh.HelpCulture.Name == currentCulture && kh.MenuEntry is QGHelpMenuEntry
                              && (kh.MenuEntry as QGHelpMenuEntry).Instrument == instrument);

                // The culture name must match exactly: a file registered as "de" does not match a
                // "de-DE" UI culture.
                if (item != null)
                {
                    // The pool is only appended to; this class never clears it.
                    this.helpFilePool.Add(item);
                    continue;
                }
                else
                {
                    // No file exists in the UI culture, so fall back to en-US for the same
                    // instrument. A context with neither is left out of the pool, and requests for
                    // it end in ShowHelp.
                    item = this.knownHelpFiles.FirstOrDefault(
                        kh => kh.MenuEntry.GlobalContext == globalContext && kh.HelpCulture.Name == "en-US" && kh.MenuEntry is QGHelpMenuEntry
                              && (kh.MenuEntry as QGHelpMenuEntry).Instrument == instrument);

                    if (item != null)
                    {
                        this.helpFilePool.Add(item);
                    }
                }
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Opens a chapter in the help display.
        /// </summary>
        /// <param name="chapter">chapter to open. String length must be at least 1 char.</param>
        private void OpenChapter(string chapter)
        {
            // Window handle 0 makes the viewer open its own window. A result of 0 means the topic
            // could not be shown.
            var result = HelpInteroperabilityNativeMethods.HtmlHelpDisplayTopic(0, chapter);

            if (result == 0)
            {
                this.logger.Log(
                    RalsatraLogLevel.Alert,
                    RalsatraLogCategory.Configuration,
                    new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_ErrorOccurred_msg, new object[] { chapter }));
                return;
            }

            this.logger.Log(
                RalsatraLogLevel.Info,
                RalsatraLogCategory.Configuration,
                new RalsatraMessage(LogMessages.MessageKeys.HelpWrapService_Success_msg, new object[] { chapter, result }));
        }

        #endregion

        #region fields

        /// <summary>
        /// Appended to chapter names that lack it; the check ignores case.
        /// </summary>
        private const string Extension = ".html";

        /// <summary>
        /// The logger.
        /// </summary>
        private readonly IRalsatraLoggerFacade logger;

        /// <summary>
        /// Every registered file for every culture and instrument, filled by AddGlobalContext.
        /// </summary>
        private readonly List<HelpContextItem> knownHelpFiles;

        /// <summary>
        /// The files chosen by CreateHelpFilePool for the current UI culture and instrument, one
        /// per global context and call. All Show methods read only this list.
        /// </summary>
        private readonly List<HelpContextItem> helpFilePool;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpWrapService"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public HelpWrapService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
            this.logger = logger;

            this.knownHelpFiles = new List<HelpContextItem>();

            this.helpFilePool = new List<HelpContextItem>();
        }

        #endregion
    }
}

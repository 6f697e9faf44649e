/*
 * Finds signed kit configuration XML files in a folder named by the application settings, indexes
 * them by identifier and product number, and loads one of them as the current KitConfiguration
 * after checking it against a schema. GiveKitConfigurations builds the index that the other
 * lookups read. RefreshKitList rebuilds the index before it searches, while both LoadKitConfigFile
 * overloads use whatever the last build left, so a build must come first. ValidateXmlWithXsd both
 * checks and deserializes a file, setting KitConfiguration as a side effect, and ValidationHandler
 * gathers schema problems into a shared buffer. LoadToolTip reads back the currently loaded
 * configuration.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Services;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.CoreApp.ObjectModel;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;    
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    /// <summary>
    /// Provides KitConfigurations
    /// Interacts with KitConfigurations and checks the Xml file for critical errors.Then returns the collection of KitConfigurations available.
    /// </summary>
    public class KitConfigurationService : ServiceBase, IKitConfigurationService
    {
        /// <summary>
        /// Holds the schema problems reported by ValidationHandler during the current validation.
        /// It is emptied at the start of each ValidateXmlWithXsd call, and any text left in it
        /// afterwards makes that call return false.
        /// </summary>
        private StringBuilder validationMessages;

        /// <summary>
        /// Holds one entry per signed, readable file: Item1 is the Identifier text, Item2 the
        /// ProductNumber text and Item3 the file path. GiveKitConfigurations rebuilds it from
        /// scratch, and the index passed to LoadKitConfigFile(int) is a position in this list.
        /// </summary>
        private List<Tuple<String, string, string>> kitConfigurations;

        /// <summary>
        /// private member
        /// </summary>
        private KitConfiguration kitConfiguration = null;

        /// <summary>
        /// Constructor for KitConfigurationService.
        /// </summary>
        /// <param name="eventAggregator">The EventAggregator</param>
        /// <param name="logger">The Logger</param>
        public KitConfigurationService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {            
            this.validationMessages = new StringBuilder();
            this.kitConfigurations = new List<Tuple<string, string, string>>();            
        }

        /// <summary>
        /// Gets or sets the kit Configuration from the collection of selected kitconfiguration
        /// </summary>
        public KitConfiguration KitConfiguration
        {
            get
            {
                return this.kitConfiguration;
            }

            set
            {
                // Assigns only when the reference differs; no event or notification is raised
                // either way.
                if (this.kitConfiguration != value)
                {
                    this.kitConfiguration = value;
                }
            }
        }

        /// <summary>
        /// Refreshes the kit list and loads the kit configuration with the given name.
        /// </summary>
        /// <param name="kitName">kitName</param>  
        [TagAttribute("ServiceCall")]
        public void RefreshKitList(string kitName)
        {
            // Rescans the folder so the lookup sees files added or removed since the last scan.
            this.GiveKitConfigurations();

            // When no identifier matches, FirstOrDefault yields null and IndexOf then returns -1,
            // because the list holds only non-null tuples. With duplicate identifiers, the first
            // matching file wins.
            var kitConfigFileIndex = kitConfigurations.Where(k => k.Item1 == kitName).FirstOrDefault();
            int itemIndex =  this.kitConfigurations.IndexOf(kitConfigFileIndex);

            if (itemIndex >= 0)
            {
                // Validation deserializes into KitConfiguration, so on success the property
                // already holds the requested kit.
                if (!this.ValidateXmlWithXsd(this.kitConfigurations[itemIndex].Item3))
                {
                    // A kit that fails validation is not kept as the current configuration.
                    this.KitConfiguration = null;
                }

                return;
            }

            // No file carries this identifier, so no kit is selected.
            this.KitConfiguration = null;
        }

        /// <summary>
        /// Load the xml
        /// </summary>
        /// <param name="index">index of the xml</param>
        [TagAttribute("ServiceCall")]               
        public void LoadKitConfigFile(int index)
        {
            // The result is discarded, and KitConfiguration is set by deserialization even when
            // schema messages make validation fail. An index outside the list throws
            // ArgumentOutOfRangeException.
            this.ValidateXmlWithXsd(kitConfigurations[index].Item3);
        }

        /// <summary>
        /// For Product numer based kitconfig  loading
        /// </summary>
        /// <param name="productNumber">Product number</param>
        /// <returns>Kit Name</returns>
        [TagAttribute("ServiceCall")]
        public string LoadKitConfigFile(string productNumber)
        {          
            // Searches the list left by the last GiveKitConfigurations without rescanning; the
            // first entry whose product number matches is used.
            var kitConfigFileIndex = kitConfigurations.Where(k => k.Item2 == productNumber).FirstOrDefault();
            if (kitConfigFileIndex != null)
            {
                // ValidateXmlWithXsd may replace KitConfiguration before it reports schema errors,
                // so the earlier value is kept in order to restore it.
                KitConfiguration previousConfiguration = this.KitConfiguration;
                if (!this.ValidateXmlWithXsd(kitConfigFileIndex.Item3))
                {
                    this.KitConfiguration = previousConfiguration;
                    return string.Empty;
                }

                // Returns the kit's identifier, which is the name RefreshKitList and LoadToolTip
                // work with.
                return kitConfigFileIndex.Item1;
            }
             return string.Empty;
        }

        /// <summary>
        /// Give the list of KitConfiguration with stored file path of KitConfiguration files
        /// </summary>
        /// <returns>Kit Configuration File Names</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "CN : required for validating kit config files")]       
        [TagAttribute("ServiceCall")]
        public RalsatraObservableList<string> GiveKitConfigurations()
        {
            this.kitConfigurations.Clear();

            // A rooted setting is used as it is. A relative one is resolved against the current
            // directory, so the result depends on the process's working directory when the call is
            // made.
            string defaultPath = ConfigurationManager.AppSettings["Laboratory"];
            string[] files;
            if (Path.IsPathRooted(defaultPath))
            {
                files = Directory.GetFiles(Path.Combine(defaultPath, "KitConfigurations"));
            }
            else
            {
                files = Directory.GetFiles(Path.Combine(Directory.GetCurrentDirectory(), defaultPath, "KitConfigurations"));
            }

            Ralsatra.ApplicationFramework.Foundation.Services.TalritroSignerService signer;
            foreach (string file in files)
            {
                // first verify the file siganture befor going further
                signer = new Ralsatra.ApplicationFramework.Foundation.Services.TalritroSignerService();
                // Any failure for one file is logged and skips only that file; the scan goes on
                // with the remaining files.
                try
                {
                    if (signer.VerifySignature(file))
                    {
                        // Load the document                
                        XmlDocument document = new XmlDocument();
                        // With no resolver, external DTDs and entities that the file refers to are
                        // not fetched while it loads.
                        document.XmlResolver = null;
                        document.Load(file);

                        XmlNamespaceManager mgr = new XmlNamespaceManager(document.NameTable);
                        mgr.AddNamespace("bk", "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd");

                        // Both nodes are looked up anywhere in the document under this namespace.
                        // If either is missing, reading InnerText throws, and the general catch
                        // logs the file as incorrect.
                        XmlNode identifierNode = document.SelectSingleNode("//bk:Identifier", mgr);
                        XmlNode productNode = document.SelectSingleNode("//bk:ProductNumber", mgr);
                        kitConfigurations.Add(new Tuple<string, string, string>(identifierNode.InnerText, productNode.InnerText, file));
                    }
                    else
                    {
                        // A file whose signature does not verify is logged and left out of the
                        // list.
                        RalsatraMessage message = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.KitConfigurationSignatureInvalid, new object[] { file });
                        base.Logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Hardware, message);
                    }
                }

                catch (SignatureNotFoundException)
                {
                    // A file with no signature at all is logged under its own message and left
                    // out.
                    RalsatraMessage message = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.KitConfigurationSignatureNotFound, new object[] { file });
                    base.Logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Hardware, message);
                }

                catch (Exception)
                {
                    RalsatraMessage message = new RalsatraMessage(MessageKeys.IncorrectKitConfiguration, new object[] { file });
                    base.Logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Hardware, message);
                }
            }

            // Identifiers are returned in list order, so a name's position here matches the index
            // that LoadKitConfigFile(int) expects.
            RalsatraObservableList<string> kitIdentifiers = new RalsatraObservableList<string>();
            foreach (string item in  this.kitConfigurations.Select(k => k.Item1))
            {
                kitIdentifiers.Add(item);
            }

            return kitIdentifiers;
        }

        /// <summary>
        /// Validate the given file with standard xsd.
        /// </summary>
        /// <param name="xmlFileToRead">file to Read</param>
        /// <returns>True... if the file is validated correctly.</returns>
        public bool ValidateXmlWithXsd(string xmlFileToRead)
        {
            XmlSchema schema;
            bool retVal = true;
            // Clears messages from any earlier call so that only this file's problems count.
            this.validationMessages.Length = 0;

            // The schema is read from a resource embedded in this assembly, not from disk.
            string schemaFile = "DraviTec.QCHTAppPlugins.QIACubeHT.KitConfigurations.KitConfigurations.xsd";
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            try
            {
                using (StreamReader stream = new StreamReader((myAssembly).GetManifestResourceStream(schemaFile)))
                {
                    // Problems in the schema itself also go to ValidationHandler and count against
                    // the result.
                    schema = XmlSchema.Read(stream, ValidationHandler);
                }

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = new XmlSchemaSet();
                settings.Schemas.Add(schema);
                settings.ValidationEventHandler += ValidationHandler;

                // Validation runs while the serializer reads. Schema errors are therefore
                // collected through the handler rather than thrown, and deserialization carries on
                // past them.
                using (XmlReader reader = XmlReader.Create(File.OpenRead(xmlFileToRead), settings))
                {
                    // The document is loaded.
                    XmlSerializer Deserializer = new XmlSerializer(typeof(KitConfiguration));
                    // The property is assigned before the validation result is known, so a file
                    // with schema errors still becomes the current configuration.
                    this.KitConfiguration = Deserializer.Deserialize(reader) as KitConfiguration;
                    this.KitConfiguration.FilePath = xmlFileToRead;
                }
            }
            catch (XmlException xmlException)
            {
                // Malformed XML is logged and reported as false before the collected messages are
                // checked. KitConfiguration keeps whatever it held before unless deserialization
                // had already finished.
                this.Logger.Log(RalsatraLogCategory.Hardware, xmlException, true);
                return false;
            }
            catch (InvalidOperationException invalidOperationException)
            {
                // A document the serializer cannot read makes the result false.
                this.Logger.Log(RalsatraLogCategory.Hardware, invalidOperationException, true);
                return false;
            }

            // Any collected message means failure, even though the deserialized object stays in
            // KitConfiguration.
            if (this.validationMessages.Length > 0)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// To load tooltip for respective kit file
        /// </summary>
        /// <param name="kitFile">kit Name</param>
        /// <returns>formatted tooltip</returns>
         [TagAttribute("ServiceCall")]
        public string LoadToolTip(string kitFile)
        {
            if (!string.IsNullOrWhiteSpace(kitFile))
            {
                // Information is available only for the currently loaded kit; any other name, or
                // having no loaded kit, yields an empty string.
                if (this.KitConfiguration != null && this.KitConfiguration.Name == kitFile)
                {
                    return this.KitConfiguration.KitInformation.ToString();
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Validation Event Handler
        /// </summary>
        /// <param name="sender">This instance</param>
        /// <param name="args">parameters to be passed in the method</param>
        private void ValidationHandler(object sender, ValidationEventArgs args)
        {
            this.Logger.Log(RalsatraLogCategory.Hardware, args.Exception);
            // Each message records the reader's current node name and the error's line number. The
            // appended text is only ever tested for being non-empty.
            this.validationMessages.Append(StringFormatter.Format(CultureInfo.CurrentCulture, Resources.Messages.Worktable_Xml_Validation_msg, (sender as XmlReader).Name, args.Exception.LineNumber));
        }
    }
}

/*
 * Serves the plug-in's named strings from its embedded resources through one ResourceManager that
 * is created on first use and then reused. Every property passes its own key and the shared
 * Culture to GetString, so setting Culture changes the language of every later lookup, not of
 * strings already read.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The plug-in's project resources (Properties/Resources): the strings its code reads by name.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Holds the manager once it is built; it stays null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // The base name must match the full name of the embedded resource in this
                    // assembly, or lookups throw MissingManifestResourceException.
                    resourceManager = new ResourceManager("DraviTec.QCHTAppPlugins.QIACubeHT.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// While this is null, GetString uses the thread's current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string BLANK_LABEL
        {
            // GetString returns null when the key is missing from the resource file and its
            // fallbacks, so callers get null rather than an exception.
            get { return ResourceManager.GetString("BLANK_LABEL", Culture); }
        }

        internal static string CSVHeaderQtplConcentrationr
        {
            // The key is passed exactly as spelled here, so it must be spelled the same way in the
            // resource file.
            get { return ResourceManager.GetString("CSVHeaderQtplConcentrationr", Culture); }
        }

        internal static string CSVHeaderRecord
        {
            get { return ResourceManager.GetString("CSVHeaderRecord", Culture); }
        }

        internal static string CSVHeaderSampleDescription
        {
            get { return ResourceManager.GetString("CSVHeaderSampleDescription", Culture); }
        }

        internal static string CSVHeaderSampleName
        {
            get { return ResourceManager.GetString("CSVHeaderSampleName", Culture); }
        }

        internal static string CSVHeaderTubeLabel
        {
            get { return ResourceManager.GetString("CSVHeaderTubeLabel", Culture); }
        }

        internal static string LIQUID_ID_SEPARATOR
        {
            // Separators and notation characters are resources too, so they are looked up under
            // Culture like the labels.
            get { return ResourceManager.GetString("LIQUID_ID_SEPARATOR", Culture); }
        }

        internal static string PRODUCT_ADAPTER_SEPERATOR
        {
            get { return ResourceManager.GetString("PRODUCT_ADAPTER_SEPERATOR", Culture); }
        }

        internal static string WELL_NOTATION_CHARACTER
        {
            get { return ResourceManager.GetString("WELL_NOTATION_CHARACTER", Culture); }
        }

        internal static string C_Directory_Report
        {
            // Directory, file name and extension strings come from resources instead of constants,
            // so the resource file can change them without a code change.
            get { return ResourceManager.GetString("C_Directory_Report", Culture); }
        }

        internal static string C_Plugin_QCHTPluginName
        {
            get { return ResourceManager.GetString("C_Plugin_QCHTPluginName", Culture); }
        }

        internal static string C_Plugin_XmlFileExtension
        {
            get { return ResourceManager.GetString("C_Plugin_XmlFileExtension", Culture); }
        }

        internal static string ERROR
        {
            get { return ResourceManager.GetString("ERROR", Culture); }
        }

        internal static string L_Constant_UnauthorisedChangesToConfigFile_ErrorDialog
        {
            get { return ResourceManager.GetString("L_Constant_UnauthorisedChangesToConfigFile_ErrorDialog", Culture); }
        }

        internal static string L_FileName_XsltTemplateFile
        {
            get { return ResourceManager.GetString("L_FileName_XsltTemplateFile", Culture); }
        }

        internal static string L_General_DatabasesDirectoryName
        {
            get { return ResourceManager.GetString("L_General_DatabasesDirectoryName", Culture); }
        }

        internal static string L_General_PluginEnvironmentRelease
        {
            get { return ResourceManager.GetString("L_General_PluginEnvironmentRelease", Culture); }
        }
    }
}

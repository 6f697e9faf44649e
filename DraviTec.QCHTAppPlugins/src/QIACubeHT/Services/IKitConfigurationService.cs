using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// IKitConfigurationService: Service that declares the Kit Configuration. 
    /// </summary>
    public interface IKitConfigurationService
    {
        /// <summary>
        /// Gets or sets the kit configuration.
        /// </summary>
        /// <value>
        /// The kit configuration.
        /// </value>
        KitConfiguration KitConfiguration { get; set; }

        /// <summary>
        /// Gives the kit configurations.
        /// </summary>
        /// <returns>ObservableCollection of kit file name.</returns>
        RalsatraObservableList<string> GiveKitConfigurations();

        /// <summary>
        /// Refreshes the kit list.
        /// </summary>
        /// <param name="kitName">Name of the kit.</param>
        void RefreshKitList(string kitName);

        /// <summary>
        /// Loads the kit config file.
        /// </summary>
        /// <param name="index">The index.</param>
        void LoadKitConfigFile(int index);

        /// <summary>
        /// Loads the kit config file.
        /// </summary>
        /// <param name="productNumber">The product number.</param>
        /// <returns>string.</returns>
        string LoadKitConfigFile(string productNumber);

        /// <summary>
        /// Loads the tool tip.
        /// </summary>
        /// <param name="kitFile">The kit file.</param>
        /// <returns>string.</returns>
        string LoadToolTip(string kitFile);

        /// <summary>
        /// Validates the XML with XSD.
        /// </summary>
        /// <param name="xmlFileToRead">The XML file to read.</param>
        /// <returns>bool.</returns>
        bool ValidateXmlWithXsd(string xmlFileToRead);
    }
}

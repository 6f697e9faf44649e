namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.QIAcubeHT;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A reagent planned on the worktable: a provided liquid with the volume the run needs.
    /// </summary>
    public class Reagent : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the liquid id.
        /// </summary>
        public string LiquidID { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the volume the run needs.
        /// </summary>
        public QGVolume Volume { get; set; }

        /// <summary>
        /// Gets or sets the kind of reagent.
        /// </summary>
        public ReagentTypes ReagentType { get; set; }

        /// <summary>
        /// Gets or sets the trough position the reagent is planned at; null while unplaced.
        /// </summary>
        public TroughPosition Position { get; set; }

        /// <summary>
        /// Gets or sets the adapter combination the reagent is planned in.
        /// </summary>
        public AdapterCombination AdapterCombination { get; set; }
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// A reaction of the QG assay: the output well a sample is processed into.
    /// </summary>
    public class Reaction : Liquid
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the row id; output reactions have a negative row id.
        /// </summary>
        public int RowID { get; set; }

        /// <summary>
        /// Gets or sets the sample the reaction holds.
        /// </summary>
        public Liquid Content { get; set; }

        /// <summary>
        /// Gets the sample the reaction holds (its <see cref="Content"/>).
        /// </summary>
        public Sample Sample
        {
            get { return this.Content as Sample; }
        }

        /// <summary>
        /// Gets or sets the log of the reaction's pause.
        /// </summary>
        public Ralsatra.ApplicationFramework.DataExchange.ObjectModel.ProcessLog PausedLog { get; set; }

        /// <summary>
        /// Gets or sets the column of the sample the reaction comes from.
        /// </summary>
        public int? OriginColumn { get; set; }

        /// <summary>
        /// Gets or sets the name and path of the cartridge the reaction ran in.
        /// </summary>
        public string CartridgeNameWithPath { get; set; }

        /// <summary>
        /// Gets or sets the id of the cartridge the reaction ran in.
        /// </summary>
        public string CartridgeGuid { get; set; }

        /// <summary>
        /// Gets the notifications of the reaction (its liquid's notification list).
        /// </summary>
        public List<Notification> Notifications
        {
            get { return this.NotificationList; }
        }

        /// <summary>
        /// Gets or sets the position of the reaction on the output plate.
        /// </summary>
        public Position Position { get; set; }
    }
}

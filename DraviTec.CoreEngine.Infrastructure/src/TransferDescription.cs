namespace DraviTec.CoreEngine.Infrastructure
{
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// is used in serial dispensing scenarios to describe the number of transfers and disaptches per transfers.
    /// </summary>
    public class TransferDescription
    {
        /// <summary>
        /// Gets or sets the dispense volume.
        /// </summary>
        /// <value>
        /// The dispense volume.
        /// </value>
        public QGVolume DispenseVolume { get; set; }

        /// <summary>
        /// Gets or sets the transfer volume.
        /// </summary>
        /// <value>
        /// The transfer volume.
        /// </value>
        public QGVolume TransferVolume { get; set; }

        /// <summary>
        /// Gets or sets the number of transfers.
        /// </summary>
        /// <value>
        /// The number of transfers.
        /// </value>
        public int NumberOfTransfersNeeded { get; set; }

        /// <summary>
        /// Gets or sets the number of dispenses per transfer.
        /// </summary>
        /// <value>
        /// The number of dispenses per transfer.
        /// </value>
        public int NumberOfDispensesPerTransfer { get; set; }
    }

}

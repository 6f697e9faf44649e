namespace DraviTec.CoreApp.Controls.ObjectModel
{
    /// <summary>
    /// Grid position of a well in a plate control, 1-based, with its label.
    /// </summary>
    public class WellPosition
    {
        /// <summary>
        /// Gets or sets the column of the well.
        /// </summary>
        public int PositionX { get; set; }

        /// <summary>
        /// Gets or sets the row of the well.
        /// </summary>
        public int PositionY { get; set; }

        /// <summary>
        /// Gets or sets the label of the well, such as A1.
        /// </summary>
        public string Label { get; set; }
    }
}

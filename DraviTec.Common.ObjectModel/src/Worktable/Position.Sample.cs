namespace DraviTec.Common.ObjectModel.Worktable
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The sample data of a position that the worktable page hands on with a tip rack.
    /// </summary>
    public partial class Position
    {
        [DataMember(Name = "SampleId")]
        public string SampleId { get; set; }

        [DataMember(Name = "AntiCid")]
        public string AntiCid { get; set; }

        /// <summary>
        /// Gets or sets whether the position is checked (selected).
        /// </summary>
        public bool IsChecked
        {
            get { return IsSelected; }
            set { IsSelected = value; }
        }

        [DataMember(Name = "Barcode")]
        public string Barcode { get; set; }

        [DataMember(Name = "Color")]
        public string Color { get; set; }

        [DataMember(Name = "Volume")]
        public double Volume { get; set; }

        [DataMember(Name = "Kdnr")]
        public string Kdnr { get; set; }

        [DataMember(Name = "IsEditable")]
        public bool IsEditable { get; set; }
    }
}

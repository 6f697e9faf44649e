namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A place on the worktable that holds liquid: a well of a plate or a tube in an adapter.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Tube))]
    [KnownType(typeof(Well))]
    public class LiquidContainer : ObjectModelBase
    {
        [DataMember(Name = "Position")]
        public Position Position { get; set; }

        [DataMember(Name = "Liquid")]
        public Liquid Liquid { get; set; }

        /// <summary>
        /// The liquid in the container: the run planning's name for <see cref="Liquid"/>.
        /// </summary>
        public Liquid Content
        {
            get { return Liquid; }
            set { Liquid = value; }
        }

        /// <summary>
        /// The liquid the container holds now: the worktable view's name for <see cref="Liquid"/>.
        /// </summary>
        public Liquid CurrentLiquid
        {
            get { return Liquid; }
            set { Liquid = value; }
        }

        [DataMember(Name = "LiquidTypeSymbolName")]
        public string LiquidTypeSymbolName { get; set; }

        [DataMember(Name = "Capacity")]
        public QGVolume Capacity { get; set; }

        [DataMember(Name = "DeadVolume")]
        public QGVolume DeadVolume { get; set; }

        [DataMember(Name = "Diameter")]
        public double Diameter { get; set; }

        /// <summary>
        /// The liquid id read from a plate file for this container.
        /// </summary>
        [DataMember(Name = "File")]
        public string File { get; set; }

        [DataMember(Name = "IsSample")]
        public bool IsSample { get; set; }

        [DataMember(Name = "SampleState")]
        public string SampleState { get; set; }

        [DataMember(Name = "Liq")]
        public Liquid Liq { get; set; }

        [DataMember(Name = "LiquidID")]
        public string LiquidID { get; set; }

        /// <summary>
        /// The label the plate view shows for the container.
        /// </summary>
        [DataMember(Name = "Label")]
        public string Label { get; set; }

        /// <summary>
        /// The name of the container's place on the labware: its position's label.
        /// </summary>
        public string DisplayName
        {
            get { return Position != null ? Position.Label : null; }
        }

        /// <summary>
        /// Whether the container is a position of the sample input plate.
        /// </summary>
        [DataMember(Name = "IsSampleInputPlate")]
        public bool IsSampleInputPlate { get; set; }

        /// <summary>
        /// The identity a plate file gave the sample in the container.
        /// </summary>
        [DataMember(Name = "Identity")]
        public string Identity { get; set; }

        /// <summary>
        /// The padding the plate view draws the container with.
        /// </summary>
        public object Padding { get; set; }

        /// <summary>
        /// Marks the container as a sample when it holds a liquid.
        /// </summary>
        public void ActivateSample()
        {
            IsSample = Liquid != null;
        }
    }
}

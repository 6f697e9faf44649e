namespace DraviTec.CoreEngine.RunProcessing.Commands
{
    using System;

    /// <summary>
    /// The layers a liquid passes through on the worktable: from where it is loaded, through the
    /// mixing block, to where the run leaves it.
    /// </summary>
    [Serializable]
    public enum Layers
    {
        /// <summary>
        /// Liquids loaded by the user (samples and reagents).
        /// </summary>
        Source = 0,

        /// <summary>
        /// Mixes that are made on the worktable and taken further.
        /// </summary>
        MixBlock = 1,

        /// <summary>
        /// Final destinations of the run.
        /// </summary>
        Destination = 2
    }

    /// <summary>
    /// The layer into which a transfer dispenses.
    /// </summary>
    [Serializable]
    public class Layer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Layer"/> class.
        /// </summary>
        /// <param name="layer">The layer.</param>
        public Layer(Layers layer)
        {
            this.Index = (int)layer;
        }

        /// <summary>
        /// Gets the index of the layer, the value of its <see cref="Layers"/> member.
        /// </summary>
        public int Index { get; private set; }
    }
}

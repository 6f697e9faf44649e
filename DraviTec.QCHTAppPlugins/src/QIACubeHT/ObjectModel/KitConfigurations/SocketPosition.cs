using System;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    /// <summary>
    /// SocketPosition enum.
    /// </summary>
    [Serializable]
    public enum SocketPosition
    {
        /// <summary>
        /// The a1
        /// </summary>
        A1 = 0,

        /// <summary>
        /// The a2
        /// </summary>
        A2 = 1,

        /// <summary>
        /// The b1
        /// </summary>
        B1 = 2,

        /// <summary>
        /// The b2
        /// </summary>
        B2 = 3,

        /// <summary>
        /// The c1
        /// </summary>
        C1 = 4,

        /// <summary>
        /// The c2
        /// </summary>
        C2 = 5,

        /// <summary>
        /// R1 socket position should always be last.
        /// </summary>
        R1 = 6,
    }
}

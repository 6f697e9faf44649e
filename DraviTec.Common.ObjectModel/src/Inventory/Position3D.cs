using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.Common.ObjectModel.Inventory
{
    /// <summary>
    /// Position3D class containing position in x,y and z axes
    /// </summary>
    public class Position3D : ObjectModelBase
    {
        /// <summary>
        /// All three coordinates start at 0.0f; float gives about seven significant digits, less
        /// than Position2D's double.
        /// </summary>
        public Position3D()
        {
        }
        /// <summary>
        /// Gets or sets the X position.
        /// </summary>
        /// <value>The x position.</value>
        public float XPosition { get; set; }

        /// <summary>
        /// Gets or sets the Y position.
        /// </summary>
        /// <value>The y position.</value>
        public float YPosition { get; set; }

        /// <summary>
        /// Gets or sets the z position.
        /// </summary>
        /// <value>The z position.</value>
        public float ZPosition { get; set; }

        /// <summary>
        /// The cast assumes Clone returns a Position3D; a subclass clone still passes because it is
        /// a Position3D.
        /// </summary>
        public Position3D DeepClone()
        {
            return (Position3D)Clone();
        }

        /// <summary>
        /// Same cast rule as DeepClone, on the copy made by CloneWithoutPersistenceInformation.
        /// </summary>
        public Position3D DeepCloneWithoutPersistenceInformation()
        {
            return (Position3D)CloneWithoutPersistenceInformation();
        }
    }
}

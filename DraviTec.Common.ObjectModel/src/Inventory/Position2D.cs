using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.Common.ObjectModel.Inventory
{
    /// <summary>
    /// Carries no DataContract attributes, unlike WellIdentifier, so its serialization relies on
    /// whatever the base class provides.
    /// </summary>
    public class Position2D : ObjectModelBase
    {
        /// <summary>
        /// Parameterless constructor keeps both coordinates at 0.0.
        /// </summary>
        public Position2D()
        {
        }
        /// <summary>
        /// Gets or sets the X position.
        /// </summary>
        /// <value>The x position.</value>
        public double XPosition { get; set; }

        /// <summary>
        /// Gets or sets the Y position.
        /// </summary>
        /// <value>The y position.</value>
        public double YPosition { get; set; }

        /// <summary>
        /// The cast holds only while Clone returns the runtime type of this instance.
        /// </summary>
        public string SocketName { get; set; }

        public string AdapterId { get; set; }

        public string PlateId { get; set; }

        public Position2D DeepClone()
        {
            return (Position2D)Clone();
        }

        /// <summary>
        /// Same cast rule as DeepClone, on the copy made by CloneWithoutPersistenceInformation.
        /// </summary>
        public Position2D DeepCloneWithoutPersistenceInformation()
        {
            return (Position2D)CloneWithoutPersistenceInformation();
        }
    }
}

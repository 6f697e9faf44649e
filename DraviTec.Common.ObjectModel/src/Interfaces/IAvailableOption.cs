using DraviTec.Common.ObjectModel;

namespace DraviTec.Common.ObjectModel.Interfaces
{
    /// <summary>
    /// Represents an item of the selection combo box.
    /// </summary>
    public interface IAvailableOption
    {
        /// <summary>
        /// Returns a text to display in the combo box.
        /// </summary>
        /// <returns>A text to display in the combo box.</returns>
        string ToString();
    }
}

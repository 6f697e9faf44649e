using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Class that represents plate file info.
    /// This is used to keep track of the files that a plate file has, 
    /// including images associated with that plate.
    /// </summary>
    public class PlateFileInfo
    {
        /// <summary>
        /// Name of the file
        /// </summary>
        public string FileName { get; protected set; }

        /// <summary>
        /// Plate id associated with these plate files
        /// </summary>
        public string PlateId { get; protected set; }

        /// <summary>
        /// Creates a new PlateFileInfo object
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="plateId">Plate id</param>
        public PlateFileInfo(string fileName, string plateId)
        {
            // Both values are stored without checks; the setters are protected, so only this class
            // and derived classes can change them after construction.
            FileName = fileName;
            PlateId = plateId;
        }
    }
}

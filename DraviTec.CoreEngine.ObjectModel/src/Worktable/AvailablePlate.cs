/*
 * A serializable availability record for one plate: two separate flags, the plate reference and a
 * plate definition id held as a plain integer.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The availability of a plate.
    /// </summary>
    [Serializable]
    public class AvailablePlate : ObjectModelBase
    {
        public bool IsAvailable { get; set; }

        public bool IsCurrentlyAvailable { get; set; }

        public int PlateDefinitionId { get; set; }

        public Plate Plate { get; set; }
    }
}

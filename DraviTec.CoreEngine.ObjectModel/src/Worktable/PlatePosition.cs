/*
 * Holds one well of a plate layout: its label, its name, its X and Y coordinates, and a back
 * reference to its owning PlateLayout.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A position (well) in a plate layout.
    /// </summary>
    [Serializable]
    public class PlatePosition : ObjectModelBase
    {
        public string Label { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public string Name { get; set; }

        public PlateLayout PlateLayout { get; set; }
    }
}

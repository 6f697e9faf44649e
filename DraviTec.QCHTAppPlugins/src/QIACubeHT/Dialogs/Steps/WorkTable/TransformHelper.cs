namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System.Globalization;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

    /// <summary>
    /// Turns the worktable page's transfer objects back into the labware of the worktable setup.
    /// </summary>
    internal static class TransformHelper
    {
        /// <summary>
        /// The position of a tip rack: the reverse of the conversion of a position into a
        /// <see cref="PositionTO"/>.
        /// </summary>
        public static Position Transform(PositionTO positionTO)
        {
            if (positionTO == null)
            {
                return null;
            }

            int usage;
            int.TryParse(positionTO.Usage, NumberStyles.Integer, CultureInfo.InvariantCulture, out usage);
            return new Position
            {
                Label = positionTO.Label,
                IsTipAvailable = positionTO.IsTipAvailable,
                PosX = positionTO.PositionX,
                PosY = positionTO.PositionY,
                Row = positionTO.Row,
                Column = positionTO.Column,
                PositionId = positionTO.PositionId,
                IsSelected = positionTO.IsSelected,
                TipId = positionTO.TipId,
                Usage = usage
            };
        }

        /// <summary>
        /// The tube of an adapter, with its place and liquid.
        /// </summary>
        public static Tube Transform(TubeTO tubeTO)
        {
            if (tubeTO == null)
            {
                return null;
            }

            return new Tube
            {
                TubeId = tubeTO.TubeID,
                Name = tubeTO.Name,
                Position = tubeTO.Position,
                Liquid = tubeTO.Liquid,
                Color = tubeTO.Color,
                Type = tubeTO.Type
            };
        }
    }
}

namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The layout of the positions (wells) of a plate or tip rack.
    /// </summary>
    [Serializable]
    public class PlateLayout : ObjectModelBase
    {
        public PlateLayout()
        {
            this.PlatePositionList = new RalsatraObservableList<PlatePosition>();
        }

        public string Name { get; set; }

        public string GenericLabellingDescription { get; set; }

        public IRalsatraObservableList<PlatePosition> PlatePositionList { get; set; }
    }
}

namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A plate that fits an accessory.
    /// </summary>
    [Serializable]
    public class AccessoryPlateMapping : ObjectModelBase
    {
        public Accessory Accessory { get; set; }

        public Plate Plate { get; set; }
    }
}

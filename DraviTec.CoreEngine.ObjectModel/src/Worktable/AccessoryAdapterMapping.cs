namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An adapter that fits an accessory.
    /// </summary>
    [Serializable]
    public class AccessoryAdapterMapping : ObjectModelBase
    {
        public Accessory Accessory { get; set; }

        public Adapter Adapter { get; set; }
    }
}

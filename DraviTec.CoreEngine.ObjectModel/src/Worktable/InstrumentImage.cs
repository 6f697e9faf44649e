namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An image of a piece of labware.
    /// </summary>
    [Serializable]
    public class InstrumentImage : ObjectModelBase
    {
        public string ImageName { get; set; }

        public byte[] Image { get; set; }
    }
}

namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The shape of a liquid container.
    /// </summary>
    [Serializable]
    public class Shape : ObjectModelBase
    {
        public string Name { get; set; }
    }
}

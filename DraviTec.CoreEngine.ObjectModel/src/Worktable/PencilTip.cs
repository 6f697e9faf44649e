/*
 * Holds a pencil tip type as a serializable record made of an identifier string and a display
 * name.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A pencil tip type.
    /// </summary>
    [Serializable]
    public class PencilTip : ObjectModelBase
    {
        public string PencilTipId { get; set; }

        public string Name { get; set; }
    }
}

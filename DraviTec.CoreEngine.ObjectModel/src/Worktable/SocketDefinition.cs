namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The definition a socket is made from.
    /// </summary>
    [Serializable]
    public class SocketDefinition : ObjectModelBase
    {
        public string SocketDefinitionId { get; set; }

        public string Name { get; set; }
    }
}

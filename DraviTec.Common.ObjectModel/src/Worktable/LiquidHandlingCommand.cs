namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A liquid handling step run before or after pipetting (see <see cref="PreAndPostCommands"/>).
    /// </summary>
    [Serializable]
    [DataContract]
    public class LiquidHandlingCommand : ObjectModelBase
    {
    }
}

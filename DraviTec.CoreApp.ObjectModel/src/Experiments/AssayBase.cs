namespace DraviTec.CoreApp.ObjectModel.Experiments
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The assay of an experiment; each application plug-in derives its own.
    /// </summary>
    [Serializable]
    public abstract class AssayBase : ObjectModelBase
    {
    }
}

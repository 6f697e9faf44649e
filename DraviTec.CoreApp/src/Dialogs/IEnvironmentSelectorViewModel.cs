/*
 * Environment selector view model contract: activate an environment by key string, and read or set
 * the active environment, with change notification and disposal inherited.
 */
using System;
using System.ComponentModel;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Dialogs
{
    public interface IEnvironmentSelectorViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        void ActivateEnvironmentByKey(string environmentKey);

        string ActiveEnvironment { get; set; }
    }
}

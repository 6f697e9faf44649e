using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using System.Windows;
using System.Windows.Interactivity;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.DataModel;
using System.Windows.Controls;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.CommonDialogs;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Ralsatra.GalteLin;
using System.Windows.Threading;
using ZXing;
using System.Windows.Forms;
using Xceed.Wpf.Toolkit;
using System.Linq.Expressions;
using DraviTec.CoreApp.Infrastructure;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// This class defines a QIACube HT service.
    /// </summary>
    /// <seealso cref="Ralsatra.ApplicationFramework.Foundation.Composite.Services.ServiceBase" />
    /// <seealso cref="DraviTec.QCHTAppPlugins.QIACubeHT.Services.IQIACubeHTController" />
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
    }
}

using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Globalization;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.Infrastructure.Properties;
using Microsoft.Practices.Unity;
using DraviTec.QCHTAppPlugins.QIACubeHT.ViewModels;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTCorePlugins.WorktableDescription.ObjectModel;
using DraviTec.Common.Core;
using DraviTec.Common.ObjectModel.Worktable;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.Core.Configuration;
using DraviTec.Common.Core.Configuration.ObjectModel;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using DraviTec.Common.Core.Configuration.ProductPackages.ObjectModel;
using System.Windows;
using System.Windows.Interactivity;
using DraviTec.QCHTAppPlugins.QIACubeHT.Commands;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.Resources;
using Ralsatra.ApplicationFramework.Foundation.Utility.Helpers;
using Ralsatra.ApplicationFramework.Foundation.Configuration;
using DraviTec.Common.Core.Results.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ViewModels.ExtractionOverview;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Library.Core.Services;
using DraviTec.Common.ObjectModel.DataModel;
using QiaAuth.NetObjects;
using QiaAuth.Core;
using QiaAuth.Core.Interfaces;
using DraviTec.Common.Core.Connection;
using DraviTec.Library.Core;
using DraviTec.Common.Core.Connection.ObjectModel;
using System.Windows.Controls;
using DraviTec.CoreApp.Controls;
using DraviTec.QCHTAppPlugins.QIACubeHT.Properties;
using DraviTec.CoreApp.CommonDialogs;
using Xceed.Wpf.Toolkit.PropertyGrid;
using DraviTec.QCHTAppPlugins.QIACubeHT.StateMachines;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using DraviTec.QCHTAppPlugins.QIACubeHT.StateMachines.Events;
using QiaAuth.Communication;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.Communication;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Ralsatra.GalteLin;
using System.Windows.Threading;
using ZXing;
using Microsoft.Practices.Unity.Utility;
using Microsoft.Practices.ServiceLocation;
using System.Windows.Forms;
using Xceed.Wpf.Toolkit;
using DraviTec.CoreApp.ObjectModel.Message;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.Protocol.Methods;
using System.Linq.Expressions;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.Library.Core.WPF.ObjectModel;
using DraviTec.Common.Infrastructure.Protocol.Methods;
using MethodType = DraviTec.Common.Core.Results.ObjectModel.MethodType;
using DraviTec.CoreApp.CommonDialogs.Utilities;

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

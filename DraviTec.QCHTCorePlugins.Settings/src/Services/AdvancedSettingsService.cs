/*
 * Reads the persisted advanced and global settings through services resolved from the Unity
 * container on each call, and keeps no state besides the container. SendSettingsToCoreEngine
 * copies the maintenance limits from the loaded advanced settings into a MaintenanceSetting and
 * sends it through the core engine maintenance proxy. SupportPackageExportPath reads one value
 * from the global settings.
 */
using System;
using System.ServiceModel;
using Unity;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.Common.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;

namespace DraviTec.QCHTCorePlugins.Settings.Services
{
    public class AdvancedSettingsService :IAdvancedSettingsService
    {
        #region Private Variables
        private IUnityContainer _container;

        #endregion

        #region Constructor
        public AdvancedSettingsService(IUnityContainer container)
        {
            this._container = container;
        }
        #endregion

        #region IAdvancedSettingsService Members

        public void SendSettingsToCoreEngine()
        {
            // Only the three communication failures caught below are logged and swallowed, so the
            // method returns normally when the engine can't be reached; any other exception,
            // thrown here or by the proxy, propagates to the caller.
            try
            {
                ICoreEngineMaintenanceProxy proxy = _container.Resolve<ICoreEngineMaintenanceProxy>();
                // The settings are cast with as, so a QCHTAdvancedSettings is expected here; each
                // nullable limit without a value is sent as 0, e.g. a MaxPinchValveOperations of
                // null becomes a PinchValveUsageLimit of 0.
                QCHTAdvancedSettings settings = _container.Resolve<ISettingsPersistenceService>().LoadAdvancedSettings() as QCHTAdvancedSettings;
                MaintenanceSetting maintenanceSetting = new MaintenanceSetting();
                maintenanceSetting.HEPAFilterMaxTime = settings.HEPAFilterServicesDuration.HasValue ? settings.HEPAFilterServicesDuration.Value : 0;
                maintenanceSetting.PipettorHeadMaxTime = settings.PipettorHeadServicesDuration.HasValue ? settings.PipettorHeadServicesDuration.Value : 0;
                maintenanceSetting.PinchValveMaxTime = settings.PinchValveServicesDuration.HasValue ? settings.PinchValveServicesDuration.Value : 0;
                maintenanceSetting.VacuumFilterMaxTime = settings.VacuumFilterServicesDuration.HasValue ? settings.VacuumFilterServicesDuration.Value : 0;
                maintenanceSetting.PinchValveUsageLimit = settings.MaxPinchValveOperations.HasValue ? settings.MaxPinchValveOperations.Value : 0;
                maintenanceSetting.PipettorHeadUsageLimit = settings.MaxPipettorHeadOperations.HasValue ? settings.MaxPipettorHeadOperations.Value : 0;
                proxy.FillMaintenanceSetting(maintenanceSetting);
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch has
                // to come before the general one to compile; all three handlers log the same way.
                _container.Resolve<IRalsatraLoggerFacade>().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException ex)
            {
                _container.Resolve<IRalsatraLoggerFacade>().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                _container.Resolve<IRalsatraLoggerFacade>().Log(RalsatraLogCategory.Exception, ex);
            }
        }

        public string SupportPackageExportPath
        {
            get 
            {
                // The persistence service is asked on every read rather than the path being kept
                // in this class.
                var settings = _container.Resolve<ISettingsPersistenceService>().LoadGlobalSettings() as QCHTGlobalSettings;
                return settings.SupportPackageExportPath;
            }
        }

        #endregion
    }
}

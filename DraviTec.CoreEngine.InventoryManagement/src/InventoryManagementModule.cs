using Unity;
using Unity.Lifetime;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.InventoryManagement
{
    /// <summary>
    /// Encapsulates the inventory: one inventory manager serves the labware and calibration data
    /// (IInventoryManagement) and the run-time state of the worktable (IRuntimeInventory).
    /// </summary>
    public class InventoryManagementModule : IModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryManagementModule"/> class.
        /// </summary>
        /// <param name="container">The Unity container that hosts this module.</param>
        public InventoryManagementModule(IUnityContainer container)
        {
            Container = container;
        }

        /// <summary>
        /// Gets or sets the container that manages this module.
        /// </summary>
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// Registers the inventory manager, the worktable serialization service and the calibration
        /// data transformation service.
        /// </summary>
        public void Initialize()
        {
            InventoryManager inventoryManager = new InventoryManager(Container);
            Container.RegisterInstance<IInventoryManagement>(inventoryManager);
            Container.RegisterInstance<IRuntimeInventory>(inventoryManager);
            Container.RegisterInstance(inventoryManager.Inventory);
            Container.RegisterType<IWorkTableSerializationService, WorkTableSerializationService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICalibrationDataTransformationService, CalibrationDataTransformationService>(new ContainerControlledLifetimeManager());
        }
    }
}

namespace ConfigurationInstaller.RepositoryProxy
{
    using System.Collections.Generic;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    /// <summary>
    /// IPlateRepositoryDerived Interface
    /// </summary>
    public interface IPlateRepositoryDerived: DraviTec.CoreEngine.Infrastructure.Interfaces.IPlateRepository, Ralsatra.ApplicationFramework.Foundation.Data.IRepository<Plate>, Ralsatra.ApplicationFramework.Foundation.Data.IRepositoryWithTypedId<Plate, int>, Ralsatra.ApplicationFramework.Foundation.Data.IRepository
    {
        #region Fill Methods

		/// <summary>
        /// Fills the plate
        /// </summary>
        /// <returns>Plate List</returns>
        new IList<Plate> FillPlates();

        /// <summary>
        /// Fills the plate layout
        /// </summary>
        /// <returns>PlateLayout</returns>
        new IList<PlateLayout> FillPlateLayouts();
        
        /// <summary>
        /// Fill AccessoryPlateMapping
        /// </summary>
        /// <returns>AccessoryPlateMapping</returns>
        new IList<AccessoryPlateMapping> FillAccessoryPlateMapping();

        /// <summary>
        /// Fill SocketPlateMapping
        /// </summary>
        /// <returns>SocketPlateMapping</returns>
        new IList<SocketPlateMapping> FillSocketPlateMapping();

        /// <summary>
        /// Fills the socket
        /// </summary>
        /// <returns>Socket</returns>
        new IList<Socket> FillSocketList();
		/// <summary>
		/// Fills the Plateposition list
		/// </summary>
		/// <returns>PlatePosition</returns>
		new IList<PlatePosition> FillPlatePositions();

		#region Save&Remove & Fill Methods
		/// <summary>
        /// SavePlateLayout
        /// </summary>
        /// <param name="plPlateLayout">plPlateLayout</param>
        new void SavePlateLayout(PlateLayout plPlateLayout);

        /// <summary>
        /// GetVolumeProfileBase
        /// </summary>
        /// <param name="liquidContainerSpecId">liquidContainerSpecId</param>
        /// <returns>VolumeProfileLiquidClass List</returns>
        new IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId);

        #endregion

		/// <summary>
        /// SavePlatePosition
        /// </summary>
        /// <param name="pLPlatePosition">pLPlatePosition</param>
        new void SavePlatePosition(PlatePosition pLPlatePosition);

		/// <summary>
        /// SaveAccessory
        /// </summary>
        /// <param name="accessory">accessory</param>
        new void SaveAccessory(Accessory accessory);

		/// <summary>
        /// Save SocketPlateMapping
        /// </summary>
        /// <param name="socketPlateMapping">SocketPlateMapping</param>
        new void SaveSocketPlateMapping(SocketPlateMapping socketPlateMapping);

		/// <summary>
        /// Remove SocketPlateMapping
        /// </summary>
        /// <param name="socketPlateMappingId">SocketPlateMappingId</param>
        new void RemoveSocketPlateMapping(SocketPlateMapping socketPlateMappingId);

		/// <summary>
        /// Remove AccessoryPlateMapping
        /// </summary>
        /// <param name="accessoryPlateMapping">AccessoryPlateMapping</param>
        new void RemoveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping);

        #endregion

        /// <summary>
        /// Save AccessoryPlateMapping
        /// </summary>
        /// <param name="accessoryPlateMapping">AccessoryPlateMapping</param>
        new void SaveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping);
    }

    /// <summary>
    /// IPlateRepositoryProxy Interface
    /// </summary>
    public interface IPlateRepositoryProxy: IPlateRepositoryDerived, DraviTec.CoreEngine.Infrastructure.Interfaces.IPlateRepository, Ralsatra.ApplicationFramework.Foundation.Data.IRepository<Plate>, Ralsatra.ApplicationFramework.Foundation.Data.IRepositoryWithTypedId<Plate, int>, Ralsatra.ApplicationFramework.Foundation.Data.IRepository
    {
        #region Fill Methods

        /// <summary>
        /// Fills the plate
        /// </summary>
        /// <returns>Plate List</returns>
        new IList<Plate> FillPlates();

        /// <summary>
		/// Fills the plate
		/// </summary>
		/// <returns>Plate List</returns>
		IList<Plate> FillLLPlates();

		/// <summary>
        /// Fills the plate layout
        /// </summary>
		/// <returns>PlateLayout</returns>
		IList<PlateLayout> FillLLPlateLayouts();

		/// <summary>
        /// Fills the plate layout
        /// </summary>
        /// <returns>PlateLayout</returns>
		new IList<PlateLayout> FillPlePlateLayouts();
        
		/// <summary>
        /// Fills the PlatePositionSpecs
        /// </summary>
		/// <returns>List of PlatePositionSpecs</returns>
		IList<PlatePosition> FillPlePlatePositionList();
		
        /// <summary>
		/// Fills the Plateposition list for the selected plate Spec.
        /// </summary>
		/// <returns>PlatePosition</returns>
		IList<PlatePosition> FillLLPlatePositionList();

        /// <summary>
        /// Fill AccessoryPlateMapping
        /// </summary>
        /// <returns>AccessoryPlateMapping</returns>
        new IList<AccessoryPlateMapping> FillAccessoryPlateMapping();

		/// <summary>
        /// Fill SocketPlateMapping
        /// </summary>
        /// <returns>SocketPlateMapping</returns>
		new IList<SocketPlateMapping> FillPleSocketPlateMapping();
        /// <summary>
        /// Fill SocketPlateMapping
        /// </summary>
        /// <returns>SocketPlateMapping</returns>
        IList<SocketPlateMapping> FillLLSocketPlateMapping();

		/// <summary>
        /// Fill AccessoryPlateMapping
        /// </summary>
        /// <returns>AccessoryPlateMapping</returns>
		IList<AccessoryPlateMapping> FillPleAccessoryPlateMapping();

		/// <summary>
        /// Fills the socket
        /// </summary>
		/// <returns>Socket</returns>
		IList<Socket> FillLLSocketList();

		/// <summary>
        /// Fill SocketPlateMapping
        /// </summary>
        /// <returns>SocketPlateMapping</returns>
        new IList<SocketPlateMapping> FillSocketPlateMapping();
        
		/// <summary>
		/// Fill AccessoryPlateMapping
		/// </summary>
		/// <returns>AccessoryPlateMapping</returns>
		IList<AccessoryPlateMapping> FillLLAccessoryPlateMapping();

		/// <summary>
        /// Fills the socket
        /// </summary>
		/// <returns>Socket</returns>
		new IList<Socket> FillSocketList();

        #endregion

        /// <summary>
        /// SavePlateLayout
        /// </summary>
        /// <param name="plPlateLayout">plPlateLayout</param>
        new void SavePlateLayout(PlateLayout plPlateLayout);        

        #region Save&Remove & Fill Methods

        /// <summary>
        /// SaveOrUpdate
        /// </summary>
        /// <param name="plateLayout">plateLayout</param>
        new void SaveOrUpdate(PlateLayout plateLayout);

        /// <summary>
        /// SaveOrUpdate
        /// </summary>
        /// <param name="platepos">platepos</param>
        new void SaveOrUpdate(PlatePosition platepos);

        #endregion

        /// <summary>
        /// SavePlatePosition
        /// </summary>
        /// <param name="pLPlatePosition">pLPlatePosition</param>
        new void SavePlatePosition(PlatePosition pLPlatePosition);

        /// <summary>
        /// SaveAccessory
        /// </summary>
        /// <param name="accessory">accessory</param>
        new void SaveAccessory(Accessory accessory);       

        /// <summary>
        /// Save SocketPlateMapping
        /// </summary>
        /// <param name="socketPlateMapping">SocketPlateMapping</param>
        new void SaveSocketPlateMapping(SocketPlateMapping socketPlateMapping);

        /// <summary>
        /// Remove SocketPlateMapping
        /// </summary>
        /// <param name="socketPlateMappingId">SocketPlateMappingId</param>
        new void RemoveSocketPlateMapping(SocketPlateMapping socketPlateMappingId);

        /// <summary>
        /// Remove AccessoryPlateMapping
        /// </summary>
        /// <param name="accessoryPlateMapping">AccessoryPlateMapping</param>
        new void RemoveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping);

        /// <summary>
        /// RemoveVolumeProfileBase
        /// </summary>
        /// <param name="spec">Spec</param>
        new void RemoveVolumeProfileBase(LiquidContainerSpec spec);

        /// <summary>
        /// Save AccessoryPlateMapping
        /// </summary>
        /// <param name="accessoryPlateMapping">AccessoryPlateMapping</param>
        new void SaveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping);

        /// <summary>
        /// Save Plate
        /// </summary>
        /// <param name="plate">plate</param>
        new void SavePlate(Plate plate);
    }
}

namespace ConfigurationInstaller.RepositoryProxy
{
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using System.Collections.Generic;

    /// <summary>
    /// IAdapterRepositoryDerived
    /// </summary>
    public interface IAdapterRepositoryDerived : DraviTec.CoreEngine.Infrastructure.Interfaces.IAdapterRepository, Ralsatra.ApplicationFramework.Foundation.Data.IRepository<Adapter>, Ralsatra.ApplicationFramework.Foundation.Data.IRepositoryWithTypedId<Adapter, int>, Ralsatra.ApplicationFramework.Foundation.Data.IRepository
    {
        /// <summary>
        /// FillAdapters
        /// </summary>
        /// <returns>IList</returns>
        new IList<Adapter> FillAdapters();

        /// <summary>
        /// FillAccessories
        /// </summary>
        /// <returns>IList</returns>
        new IList<Accessory> FillAccessories();    

        /// <summary>
        /// SaveCategory
        /// </summary>
        /// <param name="plCategory">plCategory</param>
        new void SaveCategory(Category plCategory);

        /// <summary>
        /// Gets the LowestSegment
        /// </summary>
        /// <param name="adapterId">adapter id</param>
        /// <returns>Segment</returns>
        new Segment GetLowestSegment(int adapterId);
        /// <summary>
        /// Gets the Segment List
        /// </summary>
        /// <param name="adapterId">adapter id</param>
        /// <returns>Segment List</returns>
        new IList<Segment> GetSegmentList(int adapterId);
        /// <summary>
        /// Saves the AdapterPosition
        /// </summary>
        /// <param name="AdapterPosition">AdapterPosition</param>
        new void SaveAdapterPosition(AdapterPosition AdapterPosition);
        /// <summary>
        /// Gets SegmentTubeMapping List
        /// </summary>
        /// <param name="lLSegmentList">lowest Segment List</param>
        /// <returns>SegmentTubeMapping List</returns>
        new IList<SegmentTubeMapping> GetSegmentTubeMappingList(IList<Segment> lLSegmentList);

        /// <summary>
        /// Gets SegmentPlateMapping List
        /// </summary>
        /// <param name="lLSegmentList">highest Segment List</param>
        /// <returns>SegmentPlateMapping List</returns>
        new IList<SegmentPlateMapping> GetSegmentPlateMappingList(IList<Segment> lLSegmentList);

        /// <summary>
        /// SaveSegmentTubeMapping
        /// </summary>
        /// <param name="tube">tube</param>
        new void SaveSegmentTubeMapping(SegmentTubeMapping tube);

        /// <summary>
        /// Gets the SegmentTipRackMapping List
        /// </summary>
        /// <returns>SegmentTipRackMapping List</returns>
        new IList<SegmentTipRackMapping> GetSegmentTipRackMapping();
        /// <summary>
        /// Gets the TipRack List
        /// </summary>
        /// <returns>TipRack List</returns>
        new IList<TipRack> GetTipRackList();

        /// <summary>
        /// SaveSegmentPlateMapping
        /// </summary>
        /// <param name="map">map</param>
        new void SaveSegmentPlateMapping(SegmentPlateMapping map);

        /// <summary>
        /// SaveSegmentTipRackMapping
        /// </summary>
        /// <param name="map">map</param>
        new void SaveSegmentTipRackMapping(SegmentTipRackMapping map);

        /// <summary>
        /// SaveTipRack
        /// </summary>
        /// <param name="tipRack">tipRack</param>
        new void SaveTipRack(TipRack tipRack);
        /// <summary>
        /// FillAdapterPositions
        /// </summary>
        /// <returns>List of AdapterPosition</returns>
        new IList<AdapterPosition> FillAdapterPositionList();

        /// <summary>
        /// SaveSegmentList
        /// </summary>
        /// <param name="segment">Segment</param>
        new void SaveSegmentList(Segment segment);

        /// <summary>
        /// Saves the SocketAdapterMapping
        /// </summary>
        /// <param name="socket">socket</param>
        new void SaveSocketAdapterMapping(SocketAdapterMapping socket);
        /// <summary>
        /// SaveSegmentPlateMappingUpdated
        /// </summary>
        /// <param name="segmentPlateMapping">segmentPlateMapping</param>
        new void SaveSegmentPlateMappingUpdated(SegmentPlateMapping segmentPlateMapping);

        /// <summary>
        /// SaveSegmentTubeMappingUpdated
        /// </summary>
        /// <param name="segmentTubeMapping">segmentTubeMapping</param>
        new void SaveSegmentTubeMappingUpdated(SegmentTubeMapping segmentTubeMapping);

        /// <summary>
        /// Fills the SocketAdapterMapping
        /// </summary>
        /// <param name="adapterId">adapterId</param>
        /// <returns>SocketAdapterMapping List</returns>
        new IList<SocketAdapterMapping> FillSocketAdapterMapping(int adapterId);
        /// <summary>
        /// FillSegmentList
        /// </summary>
        /// <returns>Segment List</returns>
        new IList<Segment> FillSegmentList();

        /// <summary>
        /// Fills the AccessoryAdapterMapping
        /// </summary>
        /// <returns>AccessoryAdapterMapping List</returns>
        new IList<AccessoryAdapterMapping> FillAccessoryAdapterMapping();

        /// <summary>
        /// Saves the AccessoryAdapterMapping
        /// </summary>
        /// <param name="accessoryAdapterMapping">accessoryAdapterMapping</param>
        new void SaveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping);

        /// <summary>
        /// SaveAdapter
        /// </summary>
        /// <param name="adapter">adapter</param>
        new void SaveAdapter(Adapter adapter);

        /// <summary>
        /// Fills the SocketAdapter Mapping
        /// </summary>
        /// <returns>SocketAdapterMapping</returns>
        new IList<SocketAdapterMapping> FillSocketAdapterMapping();        
       
        /// <summary>
        /// Fills the AdapterPositions
        /// </summary>
        /// <returns>List of AdapterPosition</returns>
        new IList<AdapterPosition> FillAdapterPositionCountList();

   
        /// <summary>
        /// RemoveSocketAdapterMapping
        /// </summary>
        /// <param name="socketAdapterMapping">socketAdapterMapping</param>
        new void RemoveSocketAdapterMapping(SocketAdapterMapping socketAdapterMapping);
       
        /// <summary>
        /// RemoveAccessoryAdapterMapping
        /// </summary>
        /// <param name="accessoryAdapterMapping">accessoryAdapterMapping</param>
        new void RemoveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping);

        /// <summary>
        /// RemoveSegmentPlateMapping
        /// </summary>
        /// <param name="segmentPlateMapping">segmentPlateMapping</param>
        new void RemoveSegmentPlateMapping(SegmentPlateMapping segmentPlateMapping);

        /// <summary>
        /// RemoveSegmentTubeMapping
        /// </summary>
        /// <param name="segmentTubeMapping">segmentTubeMapping</param>
        new void RemovSegmentTubeMapping(SegmentTubeMapping segmentTubeMapping);

    }

    /// <summary>
    /// IAdapterRepositoryProxy
    /// </summary>
    public interface IAdapterRepositoryProxy:IAdapterRepositoryDerived, DraviTec.CoreEngine.Infrastructure.Interfaces.IAdapterRepository, Ralsatra.ApplicationFramework.Foundation.Data.IRepository<Adapter>, Ralsatra.ApplicationFramework.Foundation.Data.IRepositoryWithTypedId<Adapter, int>, Ralsatra.ApplicationFramework.Foundation.Data.IRepository
    {
        #region Fill Methods

		/// <summary>
		/// FillAdapters
		/// </summary>
		/// <returns>IList</returns>
        new IList<Adapter> FillAdapters();

        /// <summary>
        /// FillLLAdapters
        /// </summary>
        /// <returns>IList</returns>
        IList<Adapter> FillLLAdapters();

        /// <summary>
        /// FillLLAccessories
        /// </summary>
        /// <returns>IList</returns>
        IList<Accessory> FillLLAccessories();		
        
        #endregion

        /// <summary>
        /// SaveCategory
        /// </summary>
        /// <param name="plCategory">plCategory</param>
        new void SaveCategory(Category plCategory);

		/// <summary>
        /// Gets the LowestSegment
        /// </summary>
        /// <param name="adapterId">adapter id</param>
        /// <returns>Segment</returns>
        new Segment GetLowestSegment(int adapterId);
		/// <summary>
        /// Gets the Segment List
        /// </summary>
        /// <param name="adapterId">adapter id</param>
        /// <returns>Segment List</returns>
        new IList<Segment> GetSegmentList(int adapterId);
		/// <summary>
        /// Gets the Segment List for the Plate Model
        /// </summary>
        /// <param name="adapterId">adapter id</param>
        /// <returns>Segment List</returns>
        IList<Segment> GetpLSegmentList(int adapterId);

		/// <summary>
        /// Gets the SegmentTipRackMapping List
        /// </summary>        
        /// <returns>SegmentTipRackMapping List</returns>
        IList<SegmentTipRackMapping> GetPleSegmentTipRackMapping();
		/// <summary>
        /// Gets the SegmentTipRackMapping List
        /// </summary>        
        /// <returns>SegmentTipRackMapping List</returns>
        IList<SegmentTipRackMapping> GetLLSegmentTipRackMapping();
		/// <summary>
        /// Gets the TipRack List
        /// </summary>        
        /// <returns>TipRack List</returns>
        IList<TipRack> GetLLTipRackList();     
        
        /// <summary>
        /// Gets the SegmentTipRackMapping List
        /// </summary>        
        /// <returns>SegmentTipRackMapping List</returns>
        new IList<SegmentTipRackMapping> GetSegmentTipRackMapping();
        /// <summary>
        /// Gets the TipRack List
        /// </summary>        
        /// <returns>TipRack List</returns>
        new IList<TipRack> GetTipRackList();

		/// <summary>
        /// Gets the SegmentTubeMapping List
        /// </summary>
        /// <param name="lLSegmentList">lowest Segment List</param>
        /// <returns>SegmentTubeMapping List</returns>
        IList<SegmentTubeMapping> GetLlSegmentTubeMappingList(IList<Segment> lLSegmentList);
        /// <summary>
        /// Gets the SegmentTubeMapping List for the Plate Model
        /// </summary>
        /// <param name="pLSegmentList">highest Segment List</param>
        /// <returns>SegmentTubeMapping List</returns>
        IList<SegmentTubeMapping> GetPleSegmentTubeMappingList(IList<Segment> pLSegmentList);

		/// <summary>
        /// Gets SegmentPlateMapping List
        /// </summary>
        /// <param name="lLSegmentList">lowest Segment List</param>
        /// <returns>SegmentPlateMapping List</returns>
        IList<SegmentPlateMapping> GetLlSegmentPlateMappingList(IList<Segment> lLSegmentList);

        /// <summary>
        /// Gets the SegmentPlateMapping List for the Plate Model
        /// </summary>
        /// <param name="lLSegmentList">highest Segment List</param>
        /// <returns>SegmentPlateMapping List</returns>
        IList<SegmentPlateMapping> GetPleSegmentPlateMappingList(IList<Segment> lLSegmentList);

		/// <summary>
        /// SaveSegmentTubeMapping
        /// </summary>
        /// <param name="tube">tube</param>
        new void SaveSegmentTubeMapping(SegmentTubeMapping tube);

		/// <summary>
        /// SaveSegmentPlateMapping
        /// </summary>
        /// <param name="map">map</param>
        new void SaveSegmentPlateMapping(SegmentPlateMapping map);

		/// <summary>
        /// SaveSegmentTipRackMapping
        /// </summary>
        /// <param name="map">map</param>
        new void SaveSegmentTipRackMapping(SegmentTipRackMapping map);

		/// <summary>
        /// SaveTipRack
        /// </summary>
        /// <param name="tipRack">tipRack</param>
        new  void SaveTipRack(TipRack tipRack);
		/// <summary>
		/// SaveSocketAdapterMapping
		/// </summary>
		/// <param name="socket">socket</param>
		new void SaveSocketAdapterMapping(SocketAdapterMapping socket);

        /// <summary>
        /// SaveSegmentPlateMappingUpdated
        /// </summary>
        /// <param name="segmentPlateMapping">segmentPlateMapping</param>
        new void SaveSegmentPlateMappingUpdated(SegmentPlateMapping segmentPlateMapping);

        /// <summary>
        /// SaveSegmentTubeMappingUpdated
        /// </summary>
        /// <param name="segmentTubeMapping">segmentTubeMapping</param>
        new void SaveSegmentTubeMappingUpdated(SegmentTubeMapping segmentTubeMapping);

        #region Fill Methods

		/// <summary>
        /// Fills the SocketAdapterMapping
        /// </summary>
        /// <param name="adapterId">adapterId</param>
        /// <returns>SocketAdapterMapping List</returns>
        new IList<SocketAdapterMapping> FillSocketAdapterMapping(int adapterId);

        /// <summary>
        /// Fills the SocketAdapterMapping
        /// </summary>
        /// <param name="adapterId">adapterId</param>
        /// <returns>SocketAdapterMapping List</returns>
        IList<SocketAdapterMapping> FillPleSocketAdapterMapping(int adapterId);

		/// <summary>
        /// Fills the PleAdapterCategory
        /// </summary>
        /// <returns>Category</returns>
		IList<Category> FillPleAdapterCategory();
		/// <summary>
        /// Fills the AccessoryAdapterMapping
        /// </summary>
        /// <returns>AccessoryAdapterMapping List</returns>
		IList<AccessoryAdapterMapping> FillLLAccessoryAdapterMapping();
        /// <summary>
        /// Fills the AccessoryAdapterMapping for the Plate Model
        /// </summary>
        /// <returns>AccessoryAdapterMapping List</returns>
        IList<AccessoryAdapterMapping> FillPleAccessoryAdapterMapping();

        /// <summary>
        /// Fills the AccessoryAdapterMapping
        /// </summary>
        /// <returns>AccessoryAdapterMapping List</returns>
        new IList<AccessoryAdapterMapping> FillAccessoryAdapterMapping();
        
		/// <summary>
        /// Saves the AccessoryAdapterMapping
        /// </summary>
        /// <param name="accessoryAdapterMapping">accessoryAdapterMapping</param>
		new void SaveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping);
		/// <summary>
		/// SaveAdapterPosition
		/// </summary>
		/// <param name="AdapterPosition">AdapterPosition</param>
		new void SaveAdapterPosition(AdapterPosition AdapterPosition);

        /// <summary>
        /// SaveSegmentList
        /// </summary>
        /// <param name="segment">Segment</param>
        new void SaveSegmentList(Segment segment);

	    /// <summary>
        /// Fills the AdapterPosition list
        /// </summary>
		/// <returns>AdapterPosition</returns>
		IList<AdapterPosition> FillLLAdapterPositionList();

		/// <summary>
		/// Fills the updated AdapterPosition list
		/// </summary>
		/// <returns>AdapterPosition</returns>
		IList<AdapterPosition> FillUpdatedLLAdapterPositionList();
        /// <summary>
        /// Fills the AdapterPositions
        /// </summary>
        /// <returns>List of AdapterPosition</returns>
        new IList<AdapterPosition> FillAdapterPositionCountList();

        /// <summary>
		/// Fills the AdapterPositions
		/// </summary>
		/// <returns>List of AdapterPosition</returns>
		IList<AdapterPosition> FillPleAdapterPositionList();
		/// <summary>
		/// FillAdapterPositions
		/// </summary>
		/// <returns>List of AdapterPosition</returns>
		new IList<AdapterPosition> FillAdapterPositionList();

		/// <summary>
		/// FillPleSocketAdapterMapping
		/// </summary>
		/// <returns>SocketAdapterMapping</returns>
		IList<SocketAdapterMapping> FillPleSocketAdapterMapping();
        /// <summary>
        /// FillLLSocketAdapterMapping
        /// </summary>
        /// <returns>SocketAdapterMapping</returns>
        IList<SocketAdapterMapping> FillLLSocketAdapterMapping();

        /// <summary>
        /// FillLLSegmentList
        /// </summary>
        /// <returns>Segment List</returns>
        IList<Segment> FillLLSegmentList();

        /// <summary>
        /// FillSegmentList
        /// </summary>
        /// <returns>Segment List</returns>
        new IList<Segment> FillSegmentList();
        
        /// <summary>
        /// FillPleSegmentList
        /// </summary>
        /// <returns>Segment List</returns>
        IList<Segment> FillPleSegmentList();
        #endregion
		/// <summary>
        /// Fills the SocketAdapter Mapping
        /// </summary>
        /// <returns>SocketAdapterMapping</returns>
        new IList<SocketAdapterMapping> FillSocketAdapterMapping();

		/// <summary>
        /// SaveAdapter
        /// </summary>
        /// <param name="adapter">adapter</param>
        new void SaveAdapter(Adapter adapter);

        /// <summary>
        /// SaveSegment
        /// </summary>
        /// <param name="segment">segment</param>
        new void SaveSegment(Segment segment);

        /// <summary>
        /// RemoveSocketAdapterMapping
        /// </summary>
        /// <param name="socketAdapterMapping">socketAdapterMapping</param>
        void RemoveSocketAdapterMapping(SocketAdapterMapping socketAdapterMapping);
       
        /// <summary>
        /// RemoveAccessoryAdapterMapping
        /// </summary>
        /// <param name="accessoryAdapterMapping">accessoryAdapterMapping</param>
        void RemoveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping);

        /// <summary>
        /// RemoveSegmentPlateMapping
        /// </summary>
        /// <param name="segmentPlateMapping">segmentPlateMapping</param>
        void RemoveSegmentPlateMapping(SegmentPlateMapping segmentPlateMapping);

        /// <summary>
        /// RemoveSegmentTubeMapping
        /// </summary>
        /// <param name="segmentTubeMapping">segmentTubeMapping</param>
        void RemovSegmentTubeMapping(SegmentTubeMapping segmentTubeMapping);		
    }
}

/*
 * Loads and stores plate-related entities (plates, layouts, positions, sockets, accessory and
 * socket mappings, volume profiles) through the NHibernate Session inherited from RepositoryBase.
 * The Fill methods run HQL queries, most with JOIN FETCH so the listed associations arrive in the
 * same query. Future defers a query, but the ToList that follows enumerates it at once, so each
 * Fill call hits the database before returning. The save and remove methods pass entities to
 * SaveOrUpdate or Delete on that same session, and nothing in this class flushes or commits.
 */
using NHibernate;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using Ralsatra.ApplicationFramework.Foundation.Data;
using System.Collections.Generic;
using System.Linq;

namespace ConfigurationInstaller.RepositoryProxy
{
    public partial class PlateRepositoryDerived: RepositoryBase<Plate, int>, IPlateRepositoryDerived
    {
        private ISessionFactory sessionFactory;
        public PlateRepositoryDerived(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }
        public IList<Plate> FillPlates()
        {

            // JOIN FETCH is an inner join, so a plate missing any fetched association or having no
            // volume profiles is left out. Fetching the VolumeProfileBaseList collection yields
            // one row per profile, so a plate with three profiles comes back three times; Distinct
            // collapses those repeats to one entry.
            IList<Plate> plateList = Session.CreateQuery(@"SELECT plt FROM Plate plt
                                                JOIN FETCH plt.Manufacturer manu
                                                JOIN FETCH plt.InstrumentImage instImg
                                                JOIN FETCH plt.LiquidContainerSpec lcs
                                                JOIN FETCH plt.LiquidContainerSpec.VolumeProfileBaseList vpbl
                                                JOIN FETCH plt.Category cat
                                                JOIN FETCH plt.Shape shp").Future<Plate>().Distinct().ToList();
            return plateList;



        }
        public IList<PlateLayout> FillPlateLayouts()
        {
            // No filter and no fetch, so every PlateLayout row is returned.
            IList<PlateLayout> platelayouts = Session.CreateQuery(@"SELECT plt FROM PlateLayout plt").Future<PlateLayout>().ToList();
            return platelayouts;
        }
        public IList<Socket> FillSocketList()
        {
            IList<Socket> plateSockets = Session.CreateQuery(@"SELECT plt FROM Socket plt").Future<Socket>().ToList();
            return plateSockets;
        }
        public IList<AccessoryPlateMapping> FillAccessoryPlateMapping()
        {
            // Both joins are inner, so a mapping without an Accessory or Plate is dropped; no
            // collection is fetched, so rows do not repeat and no Distinct is needed.
            IList<AccessoryPlateMapping> accessoryPlateMapping = Session.CreateQuery(@"SELECT accplt FROM AccessoryPlateMapping accplt
                                                JOIN FETCH accplt.Accessory acc
                                                JOIN FETCH accplt.Plate plt").Future<AccessoryPlateMapping>().ToList();
            return accessoryPlateMapping;
        }
        public IList<SocketPlateMapping> FillSocketPlateMapping()
        {
            IList<SocketPlateMapping> SocketPlateMapping = Session.CreateQuery(@"SELECT map FROM SocketPlateMapping map
                                            JOIN FETCH map.Plate plt
                                            JOIN FETCH map.Socket sckt").Future<SocketPlateMapping>().ToList();
            return SocketPlateMapping;
        }
        public IList<PlatePosition> FillPlatePositions()
        {
            // Positions without a PlateLayout are excluded by the inner fetch join.
            IList<PlatePosition> platepositions = Session.CreateQuery(@"SELECT pltpos FROM PlatePosition pltpos
                                             JOIN FETCH pltpos.PlateLayout pltla").Future<PlatePosition>().ToList();
            return platepositions;
        }

        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {
            // Runs immediately through List and returns an empty list when no profile belongs to
            // the given spec Id.
            return this.Session.QueryOver<VolumeProfileBase>()
                               .Where(m => m.LiquidContainerSpec.Id == liquidContainerSpecId)
                               .List();
        }

        public void SaveOrUpdate(Plate plate)
        {
            // SaveOrUpdate lets NHibernate choose between insert and update for the plate.
            Session.SaveOrUpdate(plate);
        }

        public void SavePlateLayout(PlateLayout plPlateLayout)
        {
            Session.SaveOrUpdate(plPlateLayout);
        }

        public void SavePlatePosition(PlatePosition platePos)
        {
            Session.SaveOrUpdate(platePos);
        }
        public void SaveAccessory(Accessory accessory)
        {
            Session.SaveOrUpdate(accessory);
        }

        public void SaveSocketPlateMapping(SocketPlateMapping socketPlateMapping)
        {
            Session.SaveOrUpdate(socketPlateMapping);
        }

        public void RemoveSocketPlateMapping(SocketPlateMapping socketPlateMappingId)
        {
            // The whole mapping entity, not an Id, is what Delete receives here.
            Session.Delete(socketPlateMappingId);
        }

        public void RemoveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping)
        {
            Session.Delete(accessoryPlateMapping);
        }

        public void SaveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping)
        {
            Session.SaveOrUpdate(accessoryPlateMapping);
        }
    }
}

/*
 * Reads and writes adapter configuration data (adapters, their segments and positions, tube, plate
 * and tip-rack mappings, sockets and accessories) through Session, with the session factory handed
 * to RepositoryBase<Adapter, int>. Read methods use HQL with JOIN FETCH, or QueryOver, so the
 * returned entities carry the fetched associations already loaded. Segment-scoped reads take a
 * segment list and query once per segment. Saves go through Session.SaveOrUpdate and removals
 * through Session.Delete, and none of these methods flushes or commits, so changes reach the
 * database only when the session is flushed.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Inventory;
using Ralsatra.ApplicationFramework.NH.Persistence;
using NHibernate.Linq;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Data;


namespace ConfigurationInstaller.RepositoryProxy
{
    public partial class AdapterRepositoryDerived : RepositoryBase<Adapter, int>, IAdapterRepositoryDerived
    {
        private ISessionFactory sessionFactory;

        /// <summary>
        /// Passes the factory to RepositoryBase and also keeps it in a field.
        /// </summary>
        public AdapterRepositoryDerived(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }

        public IList<Adapter> FillAdapters()
        {
            // JOIN FETCH is an inner join in HQL, so adapters lacking an InstrumentImage or Shape
            // are left out of the result, and both associations come back already loaded.
            IList<Adapter> adapterList = Session.CreateQuery(@"SELECT adp FROM Adapter adp
                                                JOIN FETCH adp.InstrumentImage instImg
                                                JOIN FETCH adp.Shape shp").List<Adapter>();
            return adapterList;
        }

        public IList<Accessory> FillAccessories()
        {
            IList<Accessory> AccessoryList = Session.QueryOver<Accessory>().OrderBy(w => w.Name).Asc.List();
            return AccessoryList;
        }

        public IList<Category> FillAdapterCategory()
        {
            // No ordering is applied, so the list order is whatever the database returns.
            IList<Category> adapterCategoryList = Session.QueryOver<Category>().List();
            return adapterCategoryList;
        }

        /// <summary>
        /// SaveOrUpdate inserts a transient entity or updates a persistent one based on its
        /// identifier, and nothing is flushed here.
        /// </summary>
        public void SaveOrUpdate(Adapter entity)
        {
            Session.SaveOrUpdate(entity);
        }


        public void SaveCategory(Category plCategory)
        {
            Session.SaveOrUpdate(plCategory);
        }


        public Segment GetLowestSegment(int adapterId)
        {
            // "Lowest" means smallest Id: for an adapter with segments 7, 3 and 9 this returns 3,
            // and with no segments it returns null. Take(1) before SingleOrDefault keeps
            // SingleOrDefault from throwing when several rows match.
            Segment Segment = Session.QueryOver<Segment>().OrderBy(x => x.Id).Asc.Where(m => m.Adapter.Id == adapterId).Take(1).SingleOrDefault();
            return Segment;
        }

        public IList<Segment> GetSegmentList(int adapterId)
        {
            // Same filter and order as GetLowestSegment without the limit, so on the same data the
            // first element equals that method's result.
            IList<Segment> segmentList = Session.QueryOver<Segment>().OrderBy(w => w.Id).Asc.Where(m => m.Adapter.Id == adapterId).List();
            return segmentList;
        }

        public IList<SegmentTipRackMapping> GetSegmentTipRackMapping()
        {
            // Future defers the query, but the immediate ToList runs it at once. The three fetches
            // load Segment, TipRack and Adapter, and mappings missing any of them are dropped by
            // the inner joins.
            List<SegmentTipRackMapping> segmentTipRackMappingList = Session.CreateQuery(@"SELECT map FROM SegmentTipRackMapping map
                                            JOIN FETCH map.Segment seg
                                            JOIN FETCH map.TipRack tiprack
                                            JOIN FETCH map.Adapter adp").Future<SegmentTipRackMapping>().ToList();
            return segmentTipRackMappingList;
        }

        public IList<TipRack> GetTipRackList()
        {
            // Returns every tip rack, without fetching any association.
            List<TipRack> tipRackList = Session.CreateQuery(@"SELECT tipRack FROM TipRack tipRack").Future<TipRack>().ToList();
            return tipRackList;
        }

        public IList<SegmentTubeMapping> GetSegmentTubeMappingList(IList<Segment> lLSegmentList)
        {
            List<SegmentTubeMapping> segmnetTubeMappingList = new List<SegmentTubeMapping>();

            // One query runs per segment, so n segments cost n round trips. An empty list yields
            // an empty result, a null list throws at the foreach, and results follow the input
            // segment order.
            foreach (Segment tmpSeg in lLSegmentList)
            {
                List<SegmentTubeMapping> segmentTubeMappingList = Session.CreateQuery(@"SELECT stm FROM SegmentTubeMapping stm
                                                    WHERE
                                                    stm.Segment.Id = :id")
                                                    .SetParameter("id", tmpSeg.Id)
                                                    .Future<SegmentTubeMapping>().ToList();
                segmnetTubeMappingList.AddRange(segmentTubeMappingList);
            }

            return segmnetTubeMappingList;
        }

        public IList<SegmentPlateMapping> GetSegmentPlateMappingList(IList<Segment> lLSegmentList)
        {
            List<SegmentPlateMapping> segmentPlateList = new List<SegmentPlateMapping>();

            // Same per-segment pattern as GetSegmentTubeMappingList: n segments mean n queries,
            // and the order follows the input list.
            foreach (Segment tmpSeg in lLSegmentList)
            {
                List<SegmentPlateMapping> segmentPltMappingList = Session.CreateQuery(@"SELECT spm FROM SegmentPlateMapping spm
                                                                    WHERE
                                                                    spm.Segment.Id = :id")
                                                                    .SetParameter("id", tmpSeg.Id)
                                                                    .Future<SegmentPlateMapping>().ToList();

                segmentPlateList.AddRange(segmentPltMappingList.ToList());
            }


            return segmentPlateList.ToList();
        }

        public IList<AdapterPosition> FillAdapterPositionList()
        {
            // Fetches each position's Segment in the same query, and positions with no Segment are
            // excluded by the inner join, unlike FillAdapterPositionCountList.
            List<AdapterPosition> adpPosList = Session.CreateQuery(@"SELECT adppos FROM AdapterPosition adppos
                                            JOIN FETCH adppos.Segment seg").Future<AdapterPosition>().ToList();
            return adpPosList;
        }

        public IList<AdapterPosition> FillAdapterPositionCountList()
        {
            // Loads all positions without fetching Segment, so positions lacking a segment are
            // included here.
            List<AdapterPosition> adpPosList = Session.CreateQuery(@"SELECT adppos FROM AdapterPosition adppos").Future<AdapterPosition>().ToList();
            return adpPosList;
        }

        public void SaveAdapterPosition(AdapterPosition adapterPosition)
        {
            Session.SaveOrUpdate(adapterPosition);
        }

        public void SaveSegmentTubeMapping(SegmentTubeMapping tube)
        {
            Session.SaveOrUpdate(tube);
        }

        public void SaveSegmentPlateMapping(SegmentPlateMapping map)
        {
            Session.SaveOrUpdate(map);
        }

        public void SaveSegmentTipRackMapping(SegmentTipRackMapping map)
        {
            Session.SaveOrUpdate(map);
        }

        public void SaveTipRack(TipRack tipRack)
        {
            Session.SaveOrUpdate(tipRack);
        }

        public void SaveSegmentList(Segment segment)
        {
            Session.SaveOrUpdate(segment);
        }

        public void SaveSocketAdapterMapping(SocketAdapterMapping socket)
        {
            Session.SaveOrUpdate(socket);
        }

        public void SaveSegmentPlateMappingUpdated(SegmentPlateMapping segmentPlateMapping)
        {
            Session.SaveOrUpdate(segmentPlateMapping);
        }

        public void SaveSegmentTubeMappingUpdated(SegmentTubeMapping segmentTubeMapping)
        {
            Session.SaveOrUpdate(segmentTubeMapping);
        }

        public void SaveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping)
        {
            Session.SaveOrUpdate(accessoryAdapterMapping);
        }

        public void SaveAdapter(Adapter adapter)
        {
            Session.SaveOrUpdate(adapter);
        }

        public void SaveSegment(Segment segment)
        {
            Session.SaveOrUpdate(segment);
        }

        public IList<SocketAdapterMapping> FillSocketAdapterMapping()
        {
            // Loads every socket-to-adapter mapping with its Socket and Adapter; the overload
            // below narrows this to one adapter.
            List<SocketAdapterMapping> socketAdapterMappingList = Session.CreateQuery(@"SELECT map FROM SocketAdapterMapping map
                                            JOIN FETCH map.Socket sockt
                                            JOIN FETCH map.Adapter adp").Future<SocketAdapterMapping>().ToList();
            return socketAdapterMappingList;
        }

        public IList<Segment> FillSegmentList()
        {
            // Only segments that have an Adapter are returned, with that Adapter preloaded.
            List<Segment> segList = Session.CreateQuery(@"SELECT seg FROM Segment seg
                                            JOIN FETCH seg.Adapter adp").Future<Segment>().ToList();
            return segList;
        }

        public IList<SocketAdapterMapping> FillSocketAdapterMapping(int adapterId)
        {
            // Narrows to one adapter and also fetches each socket's Instrument, so a socket with
            // no Instrument drops its mapping from the result.
            IList<SocketAdapterMapping> socketAdapterMappingList = Session.CreateQuery(@"SELECT sam FROM SocketAdapterMapping sam
                                                JOIN FETCH sam.Socket skt
                                                JOIN FETCH sam.Adapter adp
                                                JOIN FETCH skt.Instrument inst
                                                WHERE
                                                adp.Id = :id")
                                                .SetParameter("id", adapterId).List<SocketAdapterMapping>();
            return socketAdapterMappingList;
        }

        public IList<AccessoryAdapterMapping> FillAccessoryAdapterMapping()
        {
            // Accessory and Adapter are loaded in the same query, and mappings missing either are
            // left out.
            List<AccessoryAdapterMapping> accessoryAdapterMappingList = Session.CreateQuery(@"SELECT map FROM AccessoryAdapterMapping map
                                            JOIN FETCH map.Accessory acc
                                            JOIN FETCH map.Adapter adp").Future<AccessoryAdapterMapping>().ToList();
            return accessoryAdapterMappingList;
        }

        public void RemoveSocketAdapterMapping(SocketAdapterMapping socketAdapterMapping)
        {
            // Delete marks the entity for removal in the session, and the row is deleted only when
            // the session flushes.
            Session.Delete(socketAdapterMapping);
        }

        public void RemoveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping)
        {
            Session.Delete(accessoryAdapterMapping);
        }

        public void RemoveSegmentPlateMapping(SegmentPlateMapping segmentPlateMapping)
        {
            Session.Delete(segmentPlateMapping);
        }

        public void RemovSegmentTubeMapping(SegmentTubeMapping segmentTubeMapping)
        {
            Session.Delete(segmentTubeMapping);
        }
    }
}

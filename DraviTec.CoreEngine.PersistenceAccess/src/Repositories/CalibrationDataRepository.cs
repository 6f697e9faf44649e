/*
 * Looks up calibration-related worktable items (sockets, tip racks, tips, plates, adapters)
 * through the NHibernate session inherited from the repository base. Each lookup compares
 * upper-cased identifiers on both sides, so matching ignores case, and returns a single entity or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using NHibernate;
using NHibernate.SqlCommand;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using NHibernate.Linq;
using DraviTec.CoreEngine.ObjectModel;
using System.Diagnostics.CodeAnalysis;


namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "NK : Required")]
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region Private

        private IUnityContainer unityContainer;
        /// <summary>
        /// Keyed by string; it starts empty for each repository instance.
        /// </summary>
        Dictionary<string, VolumeCalibration> volumeCalibrationCache = null;
        #endregion

        #region Constructor

        public CalibrationDataRepository(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            // Resolved from the global service locator, so a locator holding a Unity container
            // must be set up before this repository is constructed.
            unityContainer = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();
            volumeCalibrationCache = new Dictionary<string, VolumeCalibration>();
        }
        #endregion

        public Socket GetSocketDetails(string socketName, string instrumentName)
        {
            // A socket matches only when both its own name and its instrument's name match, so the
            // same socket name under another instrument is a different row. SingleOrDefault
            // returns null when nothing matches and throws when more than one row does.
            return Session.Query<Socket>()
            .Where(k => k.Name.ToUpperInvariant() == socketName.ToUpperInvariant()
            && k.Instrument.Name.ToUpperInvariant() == instrumentName.ToUpperInvariant()
            )
            .SingleOrDefault();

        }

        public TipRack GetTipRackDetails(string tipRackId)
        {
            // Same case-insensitive lookup; null if no rack has this id.
            return Session.Query<TipRack>()
           .Where(k => k.TipRackId.ToUpperInvariant() == tipRackId.ToUpperInvariant())
           .SingleOrDefault();
        }

        public Tip GetTipDetails(string tipId)
        {
            return Session.Query<Tip>()
           .Where(k => k.TipId.ToUpperInvariant() == tipId.ToUpperInvariant())
           .SingleOrDefault();
        }

        public Plate GetPlateDetails(string plateId)
        {
            return Session.Query<Plate>()
           .Where(k => k.PlateId.ToUpperInvariant() == plateId.ToUpperInvariant())
           .SingleOrDefault();
        }

        public Adapter GetAdapterDetails(string adapterId)
        {
            // Adapters follow the same rule: null for no match, an exception for duplicate ids.
            return Session.Query<Adapter>()
             .Where(k => k.AdapterId.ToUpperInvariant() == adapterId.ToUpperInvariant())
            .SingleOrDefault();
        }
    }
}

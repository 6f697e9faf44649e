using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.CoreEngine.ObjectModel.Calibration;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
	/// <summary>
	/// Repository for CalibrationData.
	/// </summary>
	public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
	{
		/// <summary>
		/// PPM-1512074 : Fetch all the Default Plate Z Calibration from the source based on input
		/// Platetype
		/// </summary>
		/// <param name="calibratedInstrumentId">calibratedInstrumentId parameter</param>
		/// <param name="plateId">plateId parameter</param>
		/// <returns>List of DefaultPlateZCalibration</returns>
		public IList<DefaultPlateZCalibration> GetDefaultPlateZCalibration(
			   int calibratedInstrumentId,
			   string plateId)
		{
			IList<DefaultPlateZCalibration> result;

			// Only the instrument condition goes to the database, and List() runs the query at
			// this point. All of the instrument's calibrations are loaded before the plate filter.
			result = Session.QueryOver<DefaultPlateZCalibration>().Where(x => x.InstrumentId == calibratedInstrumentId).List();
			// The plate type filter runs in memory on the rows already loaded, using ordinal,
			// case-sensitive string equality. A null plateId matches only records whose PlateType
			// is null. When nothing matches, the result is an empty list.
			result = result.Where(x => x.PlateType == plateId).ToList();

			return result;
		}

		/// <summary>
		/// PPM-1512074 : Fetch all the Default Plate Z Calibration from the source based on input
		/// device
		/// </summary>
		/// <param name="instrumentId">instrumentId parameter</param>
		/// <returns>List of DefaultPlateZCalibration</returns>
		public IList<DefaultPlateZCalibration> GetAllDefaultPlateZCalibration(
			   int instrumentId)
		{
			IList<DefaultPlateZCalibration> result;

			// When the instrument has no calibrations, NHibernate returns an empty list rather
			// than null.
			result = Session.QueryOver<DefaultPlateZCalibration>().Where(x => x.InstrumentId == instrumentId).List();

			return result;
		}
	}
}

/*
 * Declares the tube repository contract used by the installer's repository proxy. It extends the
 * general tube repository and a typed repository keyed by an int Id. It adds bulk reads of tubes,
 * volume profiles, manufacturers, instrument images, shapes and liquid container specs, plus
 * saving and fetching a single liquid container spec.
 */
using System.Collections.Generic;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Data;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Labware;

namespace ConfigurationInstaller.RepositoryProxy
{
    public interface ITubeRepositoryDerived : ITubeRepository, IRepositoryWithTypedId<Tube, int>
    {
        #region Fill Methods

        IList<Tube> FillTubes();

        IList<VolumeProfileBase> FillVolumeProfileBase();

        IList<Manufacturer> FillTubeManufacturer();

        void SaveLiquidConatainerSpecification(LiquidContainerSpec liquidContainerSpec);

        /// <summary>
        /// Looks up one spec by its integer Id; the implementation below returns null when no row
        /// matches.
        /// </summary>
        LiquidContainerSpec GetLiquidContainerSpec(int liquidContainerSpecId);

        IList<InstrumentImage> FillLLTubeImage();

        IList<Shape> FillLLShape();

        IList<LiquidContainerSpec> FillLiquidContainerSpecLL();
        
        #region Handled By Database Context

        IList<Tube> FillTubeForLabwareManager(LabwareManagerFilterOption filterOptions);
        IList<Tube> FillTubeForLabwareBrowser(LabwareBrowserFilterOption filterOptions);
        LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName);
        QGVolume GetTubeCapacity(string tubeId);
        IList<LabwareAvailability> FillAvailableTubeForLabwareManager(string instrumentName);
        bool SaveAvailableTube(IList<LabwareAvailability> labwareList);
        Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber);

        #endregion

        #endregion Fill Methods
    }
}

/*
 * Extends ITubeRepository with a second contract that reads tubes, shapes and volume profile bases
 * as separate LL and Ple lists, adds UpdateTube, and saves manufacturers, images, shapes and
 * container specs one at a time.
 */
using System.Collections.Generic;

using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;

namespace ConfigurationInstaller.RepositoryProxy
{
    public interface ITubeRepositoryProxy : ITubeRepository
    {
        IList<Manufacturer> FillTubeManufacturer();
        IList<Tube> FillLLTubes();
        IList<Tube> FillPleTubes();
        IList<Manufacturer> FillLLTubeManufacturer();
        IList<InstrumentImage> FillLLTubeImage();

        IList<Shape> FillLLShape();
        IList<Shape> FillPleShape();
        void SaveManufacturer(Manufacturer manufacturer);
        void SaveInstrumentImage(InstrumentImage instrumentImage);
        void SaveShape(Shape pLShape);

        void UpdateTube(Tube tube);
        IList<LiquidContainerSpec> FillLiquidContainerSpecLL();
        void SaveLiquidContainerSpec(LiquidContainerSpec pLLiquidContainerSpec);
        /// <summary>
        /// Saves a whole list of volume profile bases in one call rather than one item per call.
        /// </summary>
        void SaveVolumeProfileBaseList(IList<VolumeProfileBase> pLVolumeProfileBaseList);

        IList<VolumeProfileBase> FillpLeVolumeProfileBase();
        IList<VolumeProfileBase> FillLLeVolumeProfileBase();
    }
}

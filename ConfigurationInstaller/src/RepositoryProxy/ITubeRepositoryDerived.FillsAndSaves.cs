/*
 * Extends ITubeRepository with members that read tubes and their related records as lists and save
 * single records back, covering manufacturers, instrument images, shapes, liquid container specs
 * and volume profile bases.
 */
using System.Collections.Generic;

using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;

namespace ConfigurationInstaller.RepositoryProxy
{
    public interface ITubeRepositoryDerived : ITubeRepository
    {
        IList<Tube> FillTubes();
        void SaveLiquidConatainerSpecification(LiquidContainerSpec liquidContainerSpec);
        LiquidContainerSpec GetLiquidContainerSpec(int liquidContainerSpecId);
        IList<Manufacturer> FillTubeManufacturer();
        IList<InstrumentImage> FillLLTubeImage();
        void SaveManufacturer(Manufacturer manufacturer);
        void SaveInstrumentImage(InstrumentImage instrumentImage);
        IList<Shape> FillLLShape();
        void SaveShape(Shape pLShape);
        IList<LiquidContainerSpec> FillLiquidContainerSpecLL();
        void SaveLiquidContainerSpec(LiquidContainerSpec pLLiquidContainerSpec);
        /// <summary>
        /// Takes one VolumeProfileBase per call, unlike the same-named member of
        /// ITubeRepositoryProxy, which takes a list.
        /// </summary>
        void SaveVolumeProfileBaseList(VolumeProfileBase pLVolumeProfileBaseItem);
        IList<VolumeProfileBase> FillVolumeProfileBase();
    }
}

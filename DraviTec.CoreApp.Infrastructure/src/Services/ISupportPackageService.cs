namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;
    using DraviTec.CoreApp.ObjectModel.Experiments;

    /// <summary>
    /// Keeps the support packages: the package of a run (or the export package) for the
    /// instrument, and the free space where packages are written.
    /// </summary>
    public interface ISupportPackageService : IDisposable
    {
        /// <summary>Deletes the packages that are too old to be kept.</summary>
        void DeleteOldPackages();

        /// <summary>Creates the package for the run status, or updates the one that exists.</summary>
        void CreateOrUpdatePackage(InstrumentType instrumentType, RunStatus runStatus, string experimentFilePath, string kitFilePath, string additionalFilePath, Instrument instrument, AssayBase assay, DateTime? runStartTime = null);

        /// <summary>Gets whether the drive has room for a package.</summary>
        bool IsSpaceAvailable(string drive);
    }
}

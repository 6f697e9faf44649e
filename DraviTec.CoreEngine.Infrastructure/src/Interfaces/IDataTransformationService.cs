#region File Description
// *****************************************************************************
//* File Name: IDataTransformationService.cs  
//* Date: 08/10/2012
//* Description: Sample Processing Data transformation service.

//****************************************************************************

#endregion

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QAccessory = DraviTec.Common.ObjectModel.Worktable.Accessory;
using QAccessoryEO = DraviTec.CoreEngine.ObjectModel.Worktable.Accessory;
using QAdapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using QAdapterEO = DraviTec.CoreEngine.ObjectModel.Worktable.Adapter;
using QPencilTipEO = DraviTec.CoreEngine.ObjectModel.Worktable.PencilTip;
using QPlate = DraviTec.Common.ObjectModel.Worktable.Plate;
using QPlateEO = DraviTec.CoreEngine.ObjectModel.Worktable.Plate;
using QTip = DraviTec.Common.ObjectModel.Worktable.Tip;
using QTipEO = DraviTec.CoreEngine.ObjectModel.Worktable.Tip;
using QTipRack = DraviTec.Common.ObjectModel.Worktable.TipRack;
using QTipRackEO = DraviTec.CoreEngine.ObjectModel.Worktable.TipRack;
using QTube = DraviTec.Common.ObjectModel.Worktable.Tube;
using QTubeEO = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;
using QVolumeCalibration = DraviTec.Common.ObjectModel.Calibration.VolumeCalibration;
using QVolumeCalibrationEO = DraviTec.CoreEngine.ObjectModel.Calibration.VolumeCalibration;
using QInstrumentSerialNumber = DraviTec.Common.ObjectModel.Calibration.InstrumentSerialNumber;
using QInstrumentSerialNumberEO = DraviTec.CoreEngine.ObjectModel.Calibration.InstrumentSerialNumber;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Sample Processing Data transformation service.
    /// </summary>
    public interface IDataTransformationService
    {
        /// <summary>
        ///Converts the Core Engine accessory object to Common accessory object.
        /// </summary>
        /// <param name="coreEngineAccessory">The core engine accessory.</param>
        /// <returns>Common accessory object.</returns>
        QAccessory ConvertAccessory(QAccessoryEO coreEngineAccessory);

		/// <summary>
		/// Converts the Core Engine adapter to common object/
		/// </summary>
		/// <param name="coreEngineAdapterList">List of CORE engine adapters.</param>
		/// <returns>List of common adapters.</returns>
        IList<QAdapter> ConvertAdapter(IList<QAdapterEO> coreEngineAdapterList);
		
		/// <summary>
		/// Converts the Core Engine adapter to common object.
		/// </summary>
		/// <param name="adapter">CORE engine adapter.</param>
		/// <returns>Common adapter.</returns>
        QAdapter ConvertAdapter(QAdapterEO adapter);

        /// <summary>
        /// Converts the Core Engine plate object to Common plate object.
        /// </summary>
        /// <param name="coreEnginePlateList">Collection of Core Engine plate object.</param>
        /// <param name="isLabwareAvailable">if set to <c>true</c> [labware available].</param>
        /// <param name="isLabwareBrowser">to check whether the Labware browser calls this method.</param>
        /// <param name="isPlateImage">to check whether is enabled or disabled.</param>
        /// <returns>Collection of Common Plate object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "RS : Needed optional parameter.")]
        IList<QPlate> ConvertPlate(IList<QPlateEO> coreEnginePlateList, bool isLabwareAvailable = false, bool isLabwareBrowser = false, bool isPlateImage = false);
        /// <summary>
        /// Converts the Core Engine tube object to Common tube object.
        /// </summary>
        /// <param name="coreEngineTubeList">CORE engine tube list.</param>
        /// <param name="isLabwareAvailable">if set to <c>true</c> [labware available].</param>
        /// <param name="isLabwareBrowser">to check whether the Labware browser calls this method.</param>
        /// <param name="showTubeImage">to check whether the Tube image should be visible in labware browser</param>
        /// <returns>Collection of Common Tube object.</returns>        
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "RS : Needed optional parameter.")]
        IList<QTube> ConvertTube(IList<QTubeEO> coreEngineTubeList, bool isLabwareAvailable = false, bool isLabwareBrowser = false, bool showTubeImage = true);

        /// <summary>
        /// Converts the volume calibration object to Common volume calibration object.
        /// </summary>
        /// <param name="coreEngineVolumeCalibration">core engine volume calibration object.</param>
        /// <param name="pipettorHeadId">The pipettor head id.</param>
        /// <returns>common volume calibration.</returns>
        QVolumeCalibration ConvertVolumeCalibration(QVolumeCalibrationEO coreEngineVolumeCalibration, string pipettorHeadId);
		
		/// <summary>
		/// Converts the Core Engine tip rack to common object.
		/// </summary>
		/// <param name="coreEngineTipRackList">CORE engine tip rack.</param>
		/// <returns>Common tip rack.</returns>
        IList<QTipRack> ConvertTipRack(IList<QTipRackEO> coreEngineTipRackList);

		/// <summary>
		/// Converts the Core Engine tip rack to common object.
		/// </summary>
		/// <param name="coreEngineTipRack">CORE engine tip rack.</param>
		/// <returns>Common tip rack.</returns>
        QTipRack ConvertTipRack(QTipRackEO coreEngineTipRack);
        /// <summary>
        /// Converts the Core Engine plate object to Common plate object.
        /// </summary>
        /// <param name="coreEnginePlate">Core Engine plate object.</param>
        /// <param name="isLabwareAvailable">if set to <c>true</c> [labware available].</param>
        /// <param name="isLabwareBrowser">to check whether the Labware browser calls this method.</param>
        /// <param name="isPlateImage">to check whether is enabled or disabled.</param>
        /// <returns>Common Plate object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "RS : Needed optional parameter.")]
        QPlate ConvertPlate(QPlateEO coreEnginePlate, bool isLabwareAvailable = false, bool isLabwareBrowser = false, bool isPlateImage = false);
        /// <summary>
        /// Converts the Core Engine tube object to Common tube object.
        /// </summary>
        /// <param name="coreEngineTube">CORE engine tube object.</param>
        /// <param name="isLabwareAvailable">if set to <c>true</c> [labware available].</param>
        /// <param name="isLabwareBrowser">to check whether the Labware browser calls this method.</param>
        /// <param name="showTubeImage">to check whether the Tube image should be visible in labware browser</param>
        /// <returns>Common tube object.</returns>        
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "RS : Needed optional parameter.")]
        QTube ConvertTube(QTubeEO coreEngineTube, bool isLabwareAvailable = false, bool isLabwareBrowser = false, bool showTubeImage = true);

        /// <summary>
        /// Converts the axis counter object to Common axis counter object.
        /// </summary>
        /// <param name="coreEngineInstrumentSerialNo">Core engine( single ) axis counter object.</param>
        /// <returns>Common axis counter object.</returns>
        QInstrumentSerialNumber ConvertInstrumentSerialNumber(QInstrumentSerialNumberEO coreEngineInstrumentSerialNo);
    }
}

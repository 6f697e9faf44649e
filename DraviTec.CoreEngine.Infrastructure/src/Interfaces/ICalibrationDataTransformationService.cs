#region File Description

// *****************************************************************************
//* File Name: ICalibrationDataTransformationService.cs  
//* Date: 06/02/2013
//* Description: Calibration transformation service.

//****************************************************************************

#endregion

using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Calibration;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using CalibratedInstrument = DraviTec.Common.ObjectModel.Calibration.CalibratedInstrument;

    /// <summary>
    /// Calibration transformation service.
    /// </summary>
    public interface ICalibrationDataTransformationService
    {
        /// <summary>
        /// Converts the Core Engine Calibration object model object to Commom Calibration data model.
        /// </summary>
        /// <param name="calibratedInstrument">Core Engine Calibration object model object</param>
        /// <param name="withInstrumentCalibration">signifies whether to include instrument calibration values</param>
        /// <param name="withLabwareCalibration">signifies whether to include labware calibration values</param>
        /// <returns>Common Calibration object</returns>
        CalibratedInstrument ConvertToCommonObjectModel(ObjectModel.Calibration.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration);

        /// <summary>
        /// Converts the Common Calibration object to Core Engine Calibration object model.
        /// </summary>
        /// <param name="calibratedInstrument">The calibrated instrument.</param>
        /// <param name="withInstrumentCalibration">signifies whether to include instrument calibration values</param>
        /// <param name="withLabwareCalibration">signifies whether to include labware calibration values</param>
        /// <returns>
        /// Core Engine Calibration object model object.
        /// </returns>
        ObjectModel.Calibration.CalibratedInstrument ConvertToCoreEngineObjectModel(CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration);
    }
}

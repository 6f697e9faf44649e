using DraviTec.CoreApp.Infrastructure.Converter;
using DraviTec.CoreApp.Infrastructure.Utility;
using System;
using System.Windows;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Converter for CheckVacuumPressureStates
    /// </summary>
    public class CheckVacuumPressureStateToTextConverter : StateToTextConverter<CheckVacuumPressureState>
    {
        /// <summary>
        /// Initializes a new instance of the CheckVacuumPressureStateToTextConverter class.
        /// </summary>
        public CheckVacuumPressureStateToTextConverter()
        {
        }
    }
}

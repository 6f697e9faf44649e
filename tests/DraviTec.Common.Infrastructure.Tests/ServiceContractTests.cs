/*
 * Checks that the engine's service contracts and transfer objects hold up under WCF. Each proxy
 * interface must yield a ContractDescription, which is what a service host or channel factory
 * builds. An Instrument and a clogging-well dialog object must come back unchanged from a
 * DataContractSerializer round trip through RoundTrip.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using Xunit;

namespace DraviTec.Common.Infrastructure.Tests
{
    public class ServiceContractTests
    {
        [Fact]
        public void EveryContract_DescribesItsOperations()
        {
            // WCF rejects a contract whose overloads share a name or whose callback is not a
            // contract; the description is what the service host and the channel factory build.
            Type[] contracts =
            {
                typeof(ICoreEngineCalibrationProxy), typeof(ICoreEngineLabwareManagementProxy),
                typeof(ICoreEngineMaintenanceProxy), typeof(ICoreEngineRobotAccessProxy),
                typeof(ICoreEngineRunControlProxy), typeof(ICoreEngineRunPlanningProxy),
                typeof(ICoreEngineMonitoringProxy)
            };

            foreach (Type contract in contracts)
            {
                // GetContract throws for a type it cannot describe, such as a non-contract type.
                // Reaching the assertion is therefore already part of the check.
                ContractDescription description = ContractDescription.GetContract(contract);
                Assert.NotEmpty(description.Operations);
            }

            ContractDescription monitoring = ContractDescription.GetContract(typeof(ICoreEngineMonitoringProxy));
            // Monitoring must name IMonitoringCallback as its callback contract.
            // ReportContinuationMessage must be request-reply rather than one-way, so the caller
            // blocks until the operation replies.
            Assert.Equal(typeof(IMonitoringCallback), monitoring.CallbackContractType);
            Assert.Contains(monitoring.Operations, o => o.Name == "ReportContinuationMessage" && o.IsOneWay == false);
        }

        [Fact]
        public void Instrument_KeepsStateAndTypeOverTheWire()
        {
            var instrument = new Instrument
            {
                InstrumentType = InstrumentType.TalriTro,
                InstrumentState = InstrumentState.Paused,
                SerialNumber = "4711",
                FirmwareVersion = 2.22
            };

            Instrument copy = RoundTrip(instrument);

            Assert.Equal(InstrumentType.TalriTro, copy.InstrumentType);
            Assert.Equal(InstrumentState.Paused, copy.InstrumentState);
            Assert.Equal("4711", copy.SerialNumber);
            Assert.Equal(2.22, copy.FirmwareVersion);
            // used_instrument_type is never set above, yet on the copy it must equal the enum's
            // name, "TalriTro". It is therefore derived from InstrumentType.
            Assert.Equal(copy.InstrumentType.ToString(), copy.used_instrument_type);
        }

        [Fact]
        public void CloggingWellDialog_CarriesTheChosenOptionBack()
        {
            // The selected option is its own StopRunOption instance, not one from the list.
            // AvailableOptions must already exist after construction, because Add is called on it
            // directly.
            var dialog = new CloggingWellDialogTO { SelectedOption = new StopRunOption() };
            dialog.AvailableOptions.Add(new ProceedOption());
            dialog.AvailableOptions.Add(new StopRunOption());

            CloggingWellDialogTO copy = RoundTrip(dialog);

            Assert.IsType<StopRunOption>(copy.SelectedOption);
            // The runtime types must come back in order, Proceed then Stop. The serializer can
            // only recreate derived option types that are known to it, instead of the declared
            // base type.
            Assert.Equal(new[] { typeof(ProceedOption), typeof(StopRunOption) }, copy.AvailableOptions.Select(o => o.GetType()));
        }

        /// <summary>
        /// The object is written to memory and read back with the same serializer, which is built
        /// for the compile-time type T. The stream is rewound to 0 first; otherwise ReadObject
        /// would start at the end of the written data.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}

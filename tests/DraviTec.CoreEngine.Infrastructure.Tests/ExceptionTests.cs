/*
 * Checks that core-engine exceptions become status messages. Each test builds an exception, calls
 * GetStatusMessage, and compares the message's class, options and message ids with the error and
 * message resource keys. The vacuum test first starts Engine in two instrument states, so the
 * options depend on the state Engine holds when the message is built. The serial test passes
 * parameter lists and reads them back from the exception.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using Xunit;
using ErrorMessageKeys = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys;
using MessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;

namespace DraviTec.CoreEngine.Infrastructure.Tests
{
    public class ExceptionTests
    {
        [Fact]
        public void GiveTheirStatusMessageWithItsOptions()
        {
            StatusMessage message = new HeartbeatFailsException().GetStatusMessage();

            Assert.True(message.IsUserInterventionMessage);
            Assert.Equal(MessageClass.Error, message.MessageClass);
            // Assert.Single fails unless there is exactly one option, and it returns that option
            // for the type check.
            Assert.IsType<OkOption>(Assert.Single(message.AvailableOptions));
            Assert.Equal(ErrorMessageKeys.CoreEngine_HeartbeatFails.Id, message.Message.MessageId);
            Assert.Equal(ErrorMessageKeys.CoreEngine_HeartbeatFails_Caption.Id, message.CaptionMessage.MessageId);
            Assert.Equal(220, new HeartbeatFailsException().ErrorId);
        }

        [Fact]
        public void InvalidAxisPositionReadingGivesItsOwnHelpAndCaption()
        {
            StatusMessage message = new InvalidAxisPositionReadingException().GetStatusMessage();

            Assert.Equal(ErrorMessageKeys.CoreEngine_InvalidAxisPositionReading.Id, message.Message.MessageId);
            Assert.Equal(ErrorMessageKeys.CoreEngine_InvalidAxisPositionReading_Help.Id, message.HelpMessage.MessageId);
            Assert.Equal(ErrorMessageKeys.CoreEngine_InvalidAxisPositionReading_Caption.Id, message.CaptionMessage.MessageId);
        }

        [Fact]
        public void OfferManualInteractionAndStopOnlyInDetectionMode()
        {
            // Engine's state is set before each GetStatusMessage call because the two messages
            // differ only by that state.
            Engine.Start(InstrumentType.Talritro, InstrumentState.Running);
            StatusMessage running = new VacuumNotEstablishedException().GetStatusMessage();

            Engine.Start(InstrumentType.Talritro, InstrumentState.StazioniInDetectionMode);
            StatusMessage detecting = new VacuumNotEstablishedException().GetStatusMessage();

            // Assert.Equal compares the option types as ordered sequences, so detection mode must
            // add manual interaction and stop after retry and ignore.
            Assert.Equal(new[] { typeof(RetryOption), typeof(IgnoreOption) }, running.AvailableOptions.Select(o => o.GetType()));
            Assert.Equal(new[] { typeof(RetryOption), typeof(IgnoreOption), typeof(ManualInteractionOption), typeof(StopRunOption) }, detecting.AvailableOptions.Select(o => o.GetType()));
            // This key comes from Messages rather than ErrorMessages, unlike the other exceptions
            // here.
            Assert.Equal(MessageKeys.CoreEngine_VacuumNotEstablished.Id, detecting.Message.MessageId);
        }

        [Fact]
        public void SerialCommunicationFailureIsAcknowledgedOnly()
        {
            DraviTecException exception = new SerialCommunicationException();
            // The port name goes in the second of the three lists, and the last assertion shows it
            // ends up in MessageParameters.
            StatusMessage message = exception.GetStatusMessage(new List<string>(), new List<string> { "COM3" }, new List<string>());

            Assert.IsType<OkOption>(Assert.Single(message.AvailableOptions));
            Assert.Equal(ErrorMessageKeys.CoreEngine_SerialCommunicationError.Id, message.Message.MessageId);
            Assert.Equal(new[] { "COM3" }, exception.MessageParameters);
        }
    }
}

/*
 * Checks StatusMessage both in process and after a DataContractSerializer round trip. A repeated
 * option is not added twice. The message and caption text are resolved from resource ids, with the
 * arguments filled in. An id that has no resource entry resolves to no text.
 */
using System.IO;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Resources;
using Xunit;

namespace DraviTec.Common.ObjectModel.Tests
{
    public class StatusMessageTests
    {
        [Fact]
        public void StatusMessageOffersItsOptionsOnceAndReadsItsTextFromTheResources()
        {
            // "L1" and "A1" are the message's arguments. They fill the resource text in order,
            // giving "LiquidId: L1 not present at well: A1".
            var statusMessage = new StatusMessage(MessageClass.Error, true, Messages.MessageKeys.CoreEngine_LiquidID.Id, "L1", "A1");
            statusMessage.CaptionMessage = new DraviTecMessage(Messages.MessageKeys.CoreEngine_LidOpenIdeal_Caption.Id);
            statusMessage.AddAvailableOption(new RetryOption());
            statusMessage.AddAvailableOption(new StopRunOption());
            // The second RetryOption is not added. This leaves Retry then StopRun, and the first
            // Retry keeps position 0.
            statusMessage.AddAvailableOption(new RetryOption());

            Assert.Equal(2, statusMessage.AvailableOptions.Count);
            Assert.IsType<RetryOption>(statusMessage.AvailableOptions[0]);
            Assert.Equal("LiquidId: L1 not present at well: A1", statusMessage.RalsatraMessage.ToString());
            Assert.Equal("Open Lid (Lamp) caption.", statusMessage.RalsatraCaptionMessage.ToString());
            // No help message is set, so its resolved form is null rather than empty text.
            Assert.Null(statusMessage.RalsatraHelpMessage);
        }

        [Fact]
        public void StatusMessageCrossesTheServiceBoundaryWithItsOptionsAndChoice()
        {
            var statusMessage = new StatusMessage(MessageClass.Warning, true, ErrorMessages.MessageKeys.CoreEngine_NoLabwareAssigned.Id);
            statusMessage.AddAvailableOption(new OkOption());
            statusMessage.AddAvailableOption(new CloseImmediatelyOption());
            // The selected StopRunOption is not among the available options. The received copy
            // must keep both its derived type and its StopRun flag.
            statusMessage.SelectedOption = new StopRunOption { StopRun = true };

            var serializer = new DataContractSerializer(typeof(StatusMessage));
            StatusMessage received;
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, statusMessage);
                // The stream is rewound so the serializer reads from the start of what it wrote.
                stream.Position = 0;
                received = (StatusMessage)serializer.ReadObject(stream);
            }

            Assert.Equal(MessageClass.Warning, received.MessageClass);
            Assert.Equal(ErrorMessages.MessageKeys.CoreEngine_NoLabwareAssigned.Id, received.Message.MessageId);
            Assert.IsType<OkOption>(received.AvailableOptions[0]);
            Assert.IsType<CloseImmediatelyOption>(received.AvailableOptions[1]);
            Assert.True(((StopRunOption)received.SelectedOption).StopRun);
        }

        [Fact]
        public void MessageWithAnUnknownIdHasNoResolvedText()
        {
            // -12345 has no resource entry. ToRalsatraMessage gives null, and ToString falls back
            // to the id's digits.
            var message = new DraviTecMessage(-12345);

            Assert.Null(message.ToRalsatraMessage());
            Assert.Equal("-12345", message.ToString());
        }
    }
}

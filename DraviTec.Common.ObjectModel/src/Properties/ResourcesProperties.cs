/*
 * Exposes error ids as properties that, on each read, take the Id of a MessageKey from the
 * MessageKeys class of either the Messages or the ErrorMessages resource class. These ids are what
 * DraviTecMessage passes to FindMessageKey to get the key back.
 */
namespace DraviTec.Common.ObjectModel.Properties
{
    using DraviTec.Common.ObjectModel.Resources;

    /// <summary>
    /// The error ids of the engine's exceptions: the id of the message key each exception reports.
    /// </summary>
    public static class ResourcesProperties
    {
        public static int ErrorMessages_CoreEngine_LLAboveTube
        {
            // Comes from Messages, not ErrorMessages, despite the property's prefix; LidOpen,
            // NoAdapterForTube and NoInstrumentFound do the same.
            get { return Messages.MessageKeys.CoreEngine_LLAboveTube.Id; }
        }

        public static int ErrorMessages_CoreEngine_LidOpen
        {
            get { return Messages.MessageKeys.CoreEngine_LidOpen.Id; }
        }

        public static int ErrorMessages_CoreEngine_MixVolumeTooLarge
        {
            get { return ErrorMessages.MessageKeys.CoreEngine_MixVolumeTooLarge.Id; }
        }

        public static int ErrorMessages_CoreEngine_NoAdapterForTube
        {
            get { return Messages.MessageKeys.CoreEngine_NoAdapterForTube.Id; }
        }

        public static int ErrorMessages_CoreEngine_NoAsynchronousMessage
        {
            get { return ErrorMessages.MessageKeys.CoreEngine_NoAsynchronousMessage.Id; }
        }

        public static int ErrorMessages_CoreEngine_NoDatabaseConnection
        {
            get { return ErrorMessages.MessageKeys.CoreEngine_NoDatabaseConnection.Id; }
        }

        public static int ErrorMessages_CoreEngine_NoInstrumentFound
        {
            get { return Messages.MessageKeys.CoreEngine_NoInstrumentFound.Id; }
        }

        public static int ErrorMessages_CoreEngine_NoLabwareAssigned
        {
            get { return ErrorMessages.MessageKeys.CoreEngine_NoLabwareAssigned.Id; }
        }
    }
}

namespace DraviTec.Common.Infrastructure.Utility
{
    /// <summary>
    /// Converts instrument types into more human readable strings.
    /// </summary>
    public static class InstrumentTypeFormatter
    {
        /// <summary>
        /// Gets the display string of an instrument type.
        /// </summary>
        /// <param name="instrumentType">The instrument type.</param>
        /// <returns>The display string; a type without its own label is shown by its name.</returns>
        public static string GetInstrumentString(InstrumentType instrumentType)
        {
            switch (instrumentType)
            {
                case InstrumentType.QIAcubeHT:
                    return "QIAcube HT";
                case InstrumentType.InstrumentN8:
                    return "Instrument N8";
                case InstrumentType.DraviTec24:
                    return "DraviTec 24";
                case InstrumentType.DraviTecPro:
                    return "DraviTec Pro";
                case InstrumentType.AutoPrep24:
                    return "AutoPrep 24";
                case InstrumentType.Elite8:
                    return "Elite 8";
                case InstrumentType.PIPETTOR_LIKE:
                    return "Pipettor like";
                case InstrumentType._18Head:
                    return "18 Head";
                default:
                    return instrumentType.ToString();
            }
        }
    }
}

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// What kind of content a position holds; Unknown is the default for an unset field.
    /// </summary>
    public enum PositionContentType
    {
        Unknown = 0,
        Sample
    }
}

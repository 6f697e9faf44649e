namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Members have implicit values 0 to 2, so ByColumn is the default for an unset field.
    /// </summary>
    public enum PositionNumberingScheme
    {
        ByColumn,
        ByRow,
        Linear
    }
}

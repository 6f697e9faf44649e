namespace DraviTec.CoreEngine.ObjectModel.AuditTrail
{
    using System;

    /// <summary>
    /// The filter a caller passes when it fetches audit trail messages.
    /// </summary>
    [Serializable]
    public class AuditTrailFilterOption
    {
    }
}

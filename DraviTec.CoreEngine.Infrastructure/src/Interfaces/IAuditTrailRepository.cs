namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Repository of the audit trail; IAuditTrailProxy declares what it offers.
    /// </summary>
    public interface IAuditTrailRepository
    {
    }
}

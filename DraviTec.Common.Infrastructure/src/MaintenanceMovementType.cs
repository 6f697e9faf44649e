namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Kind of axis movement chosen on the service movement pages.
    /// </summary>
    public enum MaintenanceMovementType
    {
        MoveOnStep,
        MoveToLimit,
        GoToLimit
    }
}

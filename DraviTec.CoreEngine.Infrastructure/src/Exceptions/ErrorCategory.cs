namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The kind of fault a <see cref="DraviTecException"/> reports, for callers that treat some
    /// kinds specially.
    /// </summary>
    public enum ErrorCategory
    {
        None,
        MixSequenceAlgorithmExceptionLiquidContainerVolumeConstraint
    }
}

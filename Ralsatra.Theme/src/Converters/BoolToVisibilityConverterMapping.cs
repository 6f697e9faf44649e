namespace Ralsatra.Theme.Converters
{
    /// <summary>
    /// How <see cref="BoolToVisibilityConverter"/> maps true and false: the first word is the
    /// visibility for true, the second the one for false.
    /// </summary>
    public enum BoolToVisibilityConverterMapping
    {
        VisibleCollapsed,
        CollapsedVisible,
        VisibleHidden,
        HiddenVisible
    }
}

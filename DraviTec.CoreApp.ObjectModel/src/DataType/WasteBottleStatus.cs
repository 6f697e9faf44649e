/*
 * States a waste bottle can report; FULL and Full are separate members with separate values, and a
 * default-initialized value is AVAILABLE.
 */
namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum WasteBottleStatus
    {
        AVAILABLE,
        EMPTY,
        FULL,
        Full,
        OVERFLOW,
        UNAVAILABLE,
        Error,
        Reduce,
        IsChanged,
        IsEmpty,
        AVAILABLE_FOR_RUN,
        NOT_AVAILABLE_FOR_RUN
    }
}

/*
 * Bit flags that choose which parts of an exception are written out; the named combinations OR the
 * single bits together.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System;

    /// <summary>
    /// Worked values: Short is 1|2 = 3, and All is 1|2|8|4 = 15.
    /// </summary>
    [Flags]
    public enum ExceptionOutputModes
    {
        None = 0,
        MessageText = 1,
        ClassName = 2,
        StackTrace = 4,
        Header = 8,
        MessageTextAndClassName = MessageText | ClassName,
        MessageTextAndClassNameAndStackTrace = MessageText | ClassName | StackTrace,
        MessageTextAndClassNameAndHeaderAndStackTrace = MessageText | ClassName | Header | StackTrace,
        Short = MessageTextAndClassName,
        All = MessageTextAndClassNameAndHeaderAndStackTrace
    }
}

namespace DraviTec.CoreApp.Configuration.Events
{
    using System.Collections.Generic;

    /// <summary>
    /// The argument of the <see cref="FilterBasedResultEvent{T}"/>: the labware the filter found.
    /// </summary>
    public class FilterBasedResultEventArguments<T>
    {
        private readonly List<T> _result = new List<T>();

        public List<T> Result
        {
            get { return _result; }
        }
    }
}

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// A validation error reported by a view binding, identified by the data item and the
    /// binding path.
    /// </summary>
    public class ViewValidationError
    {
        public ViewValidationError(string dataItem, string bindingSource)
        {
            this.DataItem = dataItem;
            this.BindingSource = bindingSource;
        }

        public string DataItem { get; private set; }

        public string BindingSource { get; private set; }

        /// <summary>
        /// The key under which the view model keeps the error: equal for errors of the same data
        /// item and binding path.
        /// </summary>
        public string Key
        {
            get { return this.DataItem + "|" + this.BindingSource; }
        }
    }
}

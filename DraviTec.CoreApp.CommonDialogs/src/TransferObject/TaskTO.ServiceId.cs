namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    ///   The id by which the run view finds the task's progress service in the progress view.
    /// </summary>
    public partial class TaskTO
    {
        private int serviceId;

        /// <summary>
        ///   Gets or sets the id of the task's progress service.
        /// </summary>
        public int ServiceId
        {
            get { return serviceId; }
            set
            {
                if (serviceId != value)
                {
                    serviceId = value;
                    OnPropertyChanged("ServiceId");
                }
            }
        }
    }
}

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;

    /// <summary>
    /// The system clock behind <see cref="IDateTime"/>.
    /// </summary>
    public class DateTimeWrapper : IDateTime
    {
        public DateTime Now
        {
            get { return DateTime.Now; }
        }

        public DateTime Today
        {
            get { return DateTime.Today; }
        }
    }
}

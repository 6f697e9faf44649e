namespace DraviTec.CoreApp.CommonDialogs.Utility
{
    public static class Constants
    {
        #region Public Fields

        /// <summary>
        /// Being static readonly, these can be assigned only in a static constructor of this class.
        /// </summary>
        public static readonly string Off;

        public static readonly string On;

        public static readonly string Unknown;

        public static readonly string Open;

        public static readonly string Closed;

        #endregion
    }
}

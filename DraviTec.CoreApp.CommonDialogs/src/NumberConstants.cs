namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Numbers the dialogs share: the rows and columns of a 96 position rack, and a single tip.
    /// </summary>
    public static class NumberConstants
    {
        public const int ONE = 1;

        public const int EIGHT = 8;

        public const int TWELVE = 12;
    }
}

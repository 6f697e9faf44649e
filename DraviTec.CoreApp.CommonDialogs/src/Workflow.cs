namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Names the service workflows compare the configured product (the SelectedProduct setting) with.
    /// </summary>
    public static class Workflow
    {
        public static class Labwares
        {
            public static class AssayFamilies
            {
                /// <summary>The product family read by barcode.</summary>
                public const string DravitecBarcode = "DravitecBarcode";
            }
        }
    }
}

namespace DraviTec.CoreApp.CommonDialogs.CommonUtilities
{
    using System;
    using System.IO;

    /// <summary>
    /// Defaults of the user's favorites.
    /// </summary>
    public static class Constants
    {
        /// <summary>The default experiment folder: Experiments in the user's documents.</summary>
        public static readonly string Experiment = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Experiments");
    }
}

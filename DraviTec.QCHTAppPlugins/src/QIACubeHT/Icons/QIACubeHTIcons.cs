namespace DraviTec.QCHTAppPlugins.QIACubeHT.Icons
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// The plug-in's icons: the experiment state images and the home image. The first commit has
    /// none of the image files, so the state images are relative URIs that name them and the home
    /// image is empty.
    /// </summary>
    public static class QIACubeHTIcons
    {
        private static readonly Uri ExperimentInEditModeField = new Uri("/Icons/ExperimentInEditMode.xaml", UriKind.Relative);
        private static readonly Uri ExperimentInRunningModeField = new Uri("/Icons/ExperimentInRunningMode.xaml", UriKind.Relative);
        private static readonly Uri ExperimentInCompletedModeField = new Uri("/Icons/ExperimentInCompletedMode.xaml", UriKind.Relative);

        public static Uri ExperimentInEditMode
        {
            get { return ExperimentInEditModeField; }
        }

        public static Uri ExperimentInRunningMode
        {
            get { return ExperimentInRunningModeField; }
        }

        public static Uri ExperimentInCompletedMode
        {
            get { return ExperimentInCompletedModeField; }
        }

        public static ImageSource HomeImage
        {
            get { return null; }
        }
    }
}

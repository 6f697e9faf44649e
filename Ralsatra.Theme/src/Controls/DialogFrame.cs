/*
 * Adds two dependency properties to a ContentControl, a header image and a brush, for the frame's
 * styles and template to set and bind; the class holds no logic of its own.
 */
namespace Ralsatra.Theme.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Frame around a dialog's content. Its styles set the header image and the brush behind the
    /// dialog.
    /// </summary>
    public class DialogFrame : ContentControl
    {
        /// <summary>
        /// Both default to null, so a frame whose style sets neither gets no header image and no
        /// brush from these properties.
        /// </summary>
        public static readonly DependencyProperty HeaderImageSourceProperty =
            DependencyProperty.Register("HeaderImageSource", typeof(ImageSource), typeof(DialogFrame), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty TransparentBackgroundProperty =
            DependencyProperty.Register("TransparentBackground", typeof(Brush), typeof(DialogFrame), new FrameworkPropertyMetadata(null));

        public ImageSource HeaderImageSource
        {
            get { return (ImageSource)GetValue(HeaderImageSourceProperty); }
            set { SetValue(HeaderImageSourceProperty, value); }
        }

        public Brush TransparentBackground
        {
            get { return (Brush)GetValue(TransparentBackgroundProperty); }
            set { SetValue(TransparentBackgroundProperty, value); }
        }
    }
}

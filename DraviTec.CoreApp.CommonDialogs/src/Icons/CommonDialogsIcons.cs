/*
 * Maps a fixed set of image files compiled into this assembly to WPF ImageSource objects that
 * dialogs can assign or bind to. Private static Uri fields hold one pack URI per file. Each public
 * static property builds a new BitmapImage from one of those fields when it is read. The only
 * shared state is the readonly Uri fields, which the type initializer sets once. Nothing is cached
 * afterward, so no call order matters beyond the class first being touched inside a running WPF
 * application.
 */
namespace DraviTec.CoreApp.CommonDialogs.Icons
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Being static, the class has no instances. Code reads it as CommonDialogsIcons.Name, and XAML
    /// can read it through x:Static, since every member is a static property.
    /// </summary>
    public static class CommonDialogsIcons
    {
        /// <summary>
        /// Each path uses the pack application authority with the assembly's short name, so it
        /// resolves only to a resource compiled into the DraviTec.CoreApp.CommonDialogs assembly.
        /// Renaming that assembly, or moving or renaming a file under Icons, breaks the matching
        /// property at runtime, not at compile time. These fields are built by the type initializer
        /// on first use of the class. Building a pack Uri needs the pack scheme registered first,
        /// which a running WPF application does. Outside one, the first access can fail with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly Uri MarkedIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/Marked.ico");
        /// <summary>
        /// Sources mix .png and .ico files, but every public property exposes them as ImageSource.
        /// Swapping one format for the other only needs the path string changed here, as long as
        /// the new file is also compiled in as a resource.
        /// </summary>
        private static readonly Uri LargerWrenchSignImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/IconWrenchSign.png");
        private static readonly Uri LittleWrenchSignImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/IconWrenchSignLittle.ico");
        private static readonly Uri TimeImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/Time.ico");
        /// <summary>
        /// The MovePipettor fields come in pairs, a normal image and a Disabled image, for each
        /// direction and for each step: plain, Fast and Extreme. The class holds no enabled state,
        /// so the caller has to read the property that matches the control's current state.
        /// </summary>
        private static readonly Uri MovePipettorPositionUpIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUp.png");
        private static readonly Uri MovePipettorPositionUpDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUpDisabled.png");
        private static readonly Uri MovePipettorPositionDownFastIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDownFast.png");
        private static readonly Uri MovePipettorPositionDownFastDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDownFastDisabled.png");
        private static readonly Uri MovePipettorPositionDownIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDown.png");
        private static readonly Uri MovePipettorPositionDownDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDownDisabled.png");
        private static readonly Uri MovePipettorPositionDownExtremeIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDownExtreme.png");
        private static readonly Uri MovePipettorPositionDownExtremeDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorDownExtremeDisabled.png");
        private static readonly Uri MovePipettorPositionLeftFastIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeftFast.png");
        private static readonly Uri MovePipettorPositionLeftFastDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeftFastDisabled.png");
        private static readonly Uri MovePipettorPositionLeftIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeft.png");
        private static readonly Uri MovePipettorPositionLeftDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeftDisabled.png");
        private static readonly Uri MovePipettorPositionLeftExtremeIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeftExtreme.png");
        private static readonly Uri MovePipettorPositionLeftExtremeDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorLeftExtremeDisabled.png");
        private static readonly Uri MovePipettorPositionRightFastIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRightFast.png");
        private static readonly Uri MovePipettorPositionRightFastDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRightFastDisabled.png");
        private static readonly Uri MovePipettorPositionRightIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRight.png");
        private static readonly Uri MovePipettorPositionRightDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRightDisabled.png");
        private static readonly Uri MovePipettorPositionRightExtremeIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRightExtreme.png");
        private static readonly Uri MovePipettorPositionRightExtremeDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorRightExtremeDisabled.png");
        private static readonly Uri MovePipettorPositionUpFastIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUpFast.png");
        private static readonly Uri MovePipettorPositionUpFastDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUpFastDisabled.png");
        /// <summary>
        /// This field and the Disabled one below are each read by two properties:
        /// MovePipettorPositionUpExtreme and MovePipettorPositionTop, and their Disabled
        /// counterparts. Changing either path changes both properties at once.
        /// </summary>
        private static readonly Uri MovePipettorPositionUpExtremeIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUpExtreme.png");
        private static readonly Uri MovePipettorPositionUpExtremeDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/MovePipettorUpExtremeDisabled.png");
        private static readonly Uri InfoWarningImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/InfoWarning.png");
        private static readonly Uri RemoveEnabledImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/Remove_Enabled.png");
        private static readonly Uri RemoveDisabledImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/Remove_Disabled.png");
        private static readonly Uri CoolingBlockImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/CoolingBlock.png");
        private static readonly Uri HeaderPopupIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/HeaderPopupIcon.png");
        /// <summary>
        /// The four Tip fields cover each pairing of Available or Unavailable with Enable or
        /// Disable, so a caller picks one of four images from two separate flags.
        /// </summary>
        private static readonly Uri TipAvailableEnableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/TipAvailableEnable.png");
        private static readonly Uri TipUnavailableEnableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/TipUnavailableEnable.png");
        private static readonly Uri TipAvailableDisableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/TipAvailableDisable.png");
        private static readonly Uri TipUnavailableDisableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/TipUnavailableDisable.png");
        private static readonly Uri HEPAFilterIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/HEPAFilter.png");
        private static readonly Uri EditEnableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/EditEnable.ico");
        private static readonly Uri EditDisableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/EditDisable.ico");
        /// <summary>
        /// The extra dotted segment in these two file names is part of the resource path and must
        /// match the compiled resource name exactly. Uri parsing does not check that the file
        /// exists, so a mismatch only shows up when the property is read.
        /// </summary>
        private static readonly Uri SearchEnableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/SearchPlugInEnabled.15x15.ico");
        private static readonly Uri SearchDisableImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/SearchPlugInDisabled.15x15.ico");
        private static readonly Uri DialogHeaderImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/DialogHeaderIcon.ico");
        private static readonly Uri ViewDialogHeaderImageUri = new Uri("pack://application:,,,/DraviTec.CoreApp.CommonDialogs;component/Icons/ViewDialogHeaderIcon.ico");

        /// <summary>
        /// Each read constructs a new BitmapImage, so two reads give two distinct objects and
        /// repeat the load. A caller that needs one shared instance, for example to compare by
        /// reference or to avoid reloading inside a loop, should keep the first result.
        /// </summary>
        public static ImageSource LargerWrenchSignIconUri
        {
            get
            {
                // The image is built from the cached Uri and returned without being frozen. As an
                // unfrozen Freezable it belongs to the thread that read the property, and another
                // thread can only use it if the caller freezes it first.
                return new BitmapImage(CommonDialogsIcons.LargerWrenchSignImageUri);
            }
        }

        /// <summary>
        /// This image comes from its own .ico file, separate from the .png behind
        /// LargerWrenchSignIconUri. Replacing one file leaves the other unchanged.
        /// </summary>
        public static ImageSource LittleWrenchSignIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.LittleWrenchSignImageUri);
            }
        }

        /// <summary>
        /// Returns the image from Time.ico. Like every property here it allocates a new BitmapImage
        /// on each access, so binding it in an often-refreshed template repeats the load each time.
        /// </summary>
        public static ImageSource TimeIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.TimeImageUri);
            }
        }

        /// <summary>
        /// This is the plain Up step. UpFast and UpExtreme come later in the class, after the Right
        /// group, so the properties do not follow the field order.
        /// </summary>
        public static ImageSource MovePipettorPositionUp
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpIconUri);
            }
        }

        /// <summary>
        /// The Disabled image is a separate file, not a greyed copy worked out at runtime. When the
        /// enabled state changes, the caller must read the other property again to swap the image.
        /// </summary>
        public static ImageSource MovePipettorPositionUpDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpDisabledIconUri);
            }
        }

        /// <summary>
        /// DownFast is listed before plain Down here. Each direction keeps its three steps as
        /// independent fields, so adding a fourth step means a new pair of fields and a new pair of
        /// properties.
        /// </summary>
        public static ImageSource MovePipettorPositionDownFast
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownFastIconUri);
            }
        }

        public static ImageSource MovePipettorPositionDownFastDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownFastDisabledIconUri);
            }
        }

        public static ImageSource MovePipettorPositionDown
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownIconUri);
            }
        }

        public static ImageSource MovePipettorPositionDownDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownDisabledIconUri);
            }
        }

        /// <summary>
        /// The Extreme step reads its own file. MovePipettorPositionDownExtreme has no alias like
        /// the Top alias that the Up direction has further down.
        /// </summary>
        public static ImageSource MovePipettorPositionDownExtreme
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownExtremeIconUri);
            }
        }

        public static ImageSource MovePipettorPositionDownExtremeDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionDownExtremeDisabledIconUri);
            }
        }

        /// <summary>
        /// The Left group follows the same six-property pattern as Down: Fast, plain and Extreme,
        /// each with a Disabled counterpart, and every one reads its own Uri field.
        /// </summary>
        public static ImageSource MovePipettorPositionLeftFast
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftFastIconUri);
            }
        }

        public static ImageSource MovePipettorPositionLeftFastDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftFastDisabledIconUri);
            }
        }

        public static ImageSource MovePipettorPositionLeft
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftIconUri);
            }
        }

        public static ImageSource MovePipettorPositionLeftDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftDisabledIconUri);
            }
        }

        public static ImageSource MovePipettorPositionLeftExtreme
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftExtremeIconUri);
            }
        }

        public static ImageSource MovePipettorPositionLeftExtremeDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionLeftExtremeDisabledIconUri);
            }
        }

        /// <summary>
        /// The Right group mirrors Left one for one, so the two directions can be handled
        /// symmetrically by selecting properties by name.
        /// </summary>
        public static ImageSource MovePipettorPositionRightFast
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightFastIconUri);
            }
        }

        public static ImageSource MovePipettorPositionRightFastDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightFastDisabledIconUri);
            }
        }

        public static ImageSource MovePipettorPositionRight
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightIconUri);
            }
        }

        public static ImageSource MovePipettorPositionRightDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightDisabledIconUri);
            }
        }

        public static ImageSource MovePipettorPositionRightExtreme
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightExtremeIconUri);
            }
        }

        public static ImageSource MovePipettorPositionRightExtremeDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionRightExtremeDisabledIconUri);
            }
        }

        /// <summary>
        /// UpFast and UpFastDisabled complete the Up set that begins with MovePipettorPositionUp.
        /// They sit here, after the Right group, rather than next to it.
        /// </summary>
        public static ImageSource MovePipettorPositionUpFast
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpFastIconUri);
            }
        }

        public static ImageSource MovePipettorPositionUpFastDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpFastDisabledIconUri);
            }
        }

        /// <summary>
        /// MovePipettorPositionTop below returns an image from this same Uri, so the two give
        /// equal-looking but distinct BitmapImage objects.
        /// </summary>
        public static ImageSource MovePipettorPositionUpExtreme
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpExtremeIconUri);
            }
        }

        public static ImageSource MovePipettorPositionUpExtremeDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpExtremeDisabledIconUri);
            }
        }

        /// <summary>
        /// Returns the image from InfoWarning.png, a single file with no Disabled counterpart,
        /// unlike most action images in this class.
        /// </summary>
        public static ImageSource InfoWarningIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.InfoWarningImageUri);
            }
        }

        /// <summary>
        /// The Remove images come as an Enabled and Disabled pair. The caller chooses between them,
        /// and this property always returns the enabled file whatever the state of any control.
        /// </summary>
        public static ImageSource RemoveEnabledIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.RemoveEnabledImageUri);
            }
        }

        public static ImageSource RemoveDisabledIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.RemoveDisabledImageUri);
            }
        }

        public static ImageSource CoolingBlockIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.CoolingBlockImageUri);
            }
        }

        /// <summary>
        /// Unlike most properties here, this one's name has no Uri suffix, but it returns an
        /// ImageSource built the same way as the others.
        /// </summary>
        public static ImageSource HeaderPopupIcon
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.HeaderPopupIconUri);
            }
        }

        /// <summary>
        /// Returns the Available image for the Enable state. The other three Tip properties below
        /// cover the remaining combinations, and each reads its own file.
        /// </summary>
        public static ImageSource TipAvailableEnableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.TipAvailableEnableImageUri);
            }
        }

        public static ImageSource TipUnavailableEnableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.TipUnavailableEnableImageUri);
            }
        }

        public static ImageSource TipAvailableDisableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.TipAvailableDisableImageUri);
            }
        }

        public static ImageSource TipUnavailableDisableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.TipUnavailableDisableImageUri);
            }
        }

        /// <summary>
        /// MarkedIconUri is the first field declared, so it is the first Uri the type initializer
        /// builds. If building any field fails, the type stays unusable for the rest of the
        /// application domain, and every later access to any property throws again.
        /// </summary>
        public static ImageSource MarkedIcon
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MarkedIconUri);
            }
        }

        /// <summary>
        /// Returns the image from HEPAFilter.png. The property and its backing field use different
        /// names, so a search on one name will not find the other.
        /// </summary>
        public static ImageSource HEPAFilter
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.HEPAFilterIconUri);
            }
        }

        /// <summary>
        /// The Edit images are .ico files. If a file holds several sizes, the frame that gets shown
        /// depends on the decoder and on the size the image is laid out at, not on anything chosen
        /// here.
        /// </summary>
        public static ImageSource EditEnableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.EditEnableImageUri);
            }
        }

        public static ImageSource EditDisableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.EditDisableImageUri);
            }
        }

        /// <summary>
        /// Returns the enabled search image from its 15x15-named .ico file. The matching Disabled
        /// property below reads a separate file.
        /// </summary>
        public static ImageSource SearchEnableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.SearchEnableImageUri);
            }
        }

        public static ImageSource SearchDisableIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.SearchDisableImageUri);
            }
        }

        /// <summary>
        /// Both header images are .ico resources. DialogHeaderIconUri and ViewDialogHeaderIconUri
        /// read different files, so the two dialog kinds can show different header images.
        /// </summary>
        public static ImageSource DialogHeaderIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.DialogHeaderImageUri);
            }
        }

        public static ImageSource ViewDialogHeaderIconUri
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.ViewDialogHeaderImageUri);
            }
        }

        /// <summary>
        /// Returns an image from the UpExtreme Uri, the same file as MovePipettorPositionUpExtreme.
        /// It only gives a second name to that file, and changing the shared field affects both
        /// properties.
        /// </summary>
        public static ImageSource MovePipettorPositionTop
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpExtremeIconUri);
            }
        }

        /// <summary>
        /// The Disabled alias reads the UpExtreme Disabled Uri, so it stays in step with
        /// MovePipettorPositionUpExtremeDisabled whenever that field's path changes.
        /// </summary>
        public static ImageSource MovePipettorPositionTopDisabled
        {
            get
            {
                return new BitmapImage(CommonDialogsIcons.MovePipettorPositionUpExtremeDisabledIconUri);
            }
        }
    }
}

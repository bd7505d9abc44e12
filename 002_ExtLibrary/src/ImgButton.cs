/*
 * Defines a Button with an extra bindable image source whose look comes from the assembly's
 * generic theme dictionary.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

// The default style of ImgButton is in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace ExtLibrary
{
    public class ImgButton : Button
    {
        #region ImgSource Property
        public static readonly DependencyProperty ImgSourceProperty =
            DependencyProperty.Register("ImgSource", typeof(ImageSource), typeof(ImgButton));

        public ImageSource ImgSource
        {
            get { return (ImageSource)GetValue(ImgSourceProperty); }
            set { SetValue(ImgSourceProperty, value); }
        }
        #endregion

        static ImgButton()
        {
            // Makes WPF look up a style keyed by ImgButton in Themes/Generic.xaml; without this
            // the plain Button style would be used and ImgSource would not be shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImgButton), new FrameworkPropertyMetadata(typeof(ImgButton)));
        }
    }
}

/*
 * Clicking either of two images, or pressing Return or Space on it, checks the radio button paired
 * with that image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvReader
{
    public partial class ManPgChooseRecType : Page
    {
        public ManPgChooseRecType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The source is compared by reference with the two image elements, and any other source
        /// changes nothing.
        /// </summary>
        private void ImgChecked(object source)
        {
            if (source == imgRecDisplay)
            {
                radioBtnRecDisplay.IsChecked = true;
            }
            else if (source == imgRecNoDisplay)
            {
                radioBtnRecNoDisplay.IsChecked = true;
            }
        }

        private void img_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImgChecked(e.Source);
        }

        /// <summary>
        /// Only Return and Space select; other keys are ignored.
        /// </summary>
        private void img_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                ImgChecked(e.Source);
            }
        }
    }
}

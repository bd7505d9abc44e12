/*
 * Code-behind for a manual step page; it only builds its XAML content.
 */
using System.Windows.Controls;

namespace EvReader
{
    public partial class ManPgPressUpBtn : Page
    {
        public ManPgPressUpBtn()
        {
            InitializeComponent();
        }
    }
}

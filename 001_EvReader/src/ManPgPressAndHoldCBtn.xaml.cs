/*
 * Code-behind for a manual step page; it only builds its XAML content.
 */
using System.Windows.Controls;

namespace EvReader
{
    public partial class ManPgPressAndHoldCBtn : Page
    {
        public ManPgPressAndHoldCBtn()
        {
            InitializeComponent();
        }
    }
}

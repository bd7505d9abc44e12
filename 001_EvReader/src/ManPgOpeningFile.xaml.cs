/*
 * Code-behind for a page that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace EvReader
{
    public partial class ManPgOpeningFile : Page
    {
        public ManPgOpeningFile()
        {
            InitializeComponent();
        }
    }
}

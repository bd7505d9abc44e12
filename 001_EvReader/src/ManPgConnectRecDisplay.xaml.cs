/*
 * Page whose constructor only loads its XAML-defined content; it adds no code-behind behaviour of
 * its own.
 */
namespace EvReader
{
    using System.Windows;
    using System.Windows.Controls;
    using EvReader.Update;
    using ExtLibrary;

    /// <summary>
    /// Interaction logic for ManPgConnectRecDisplay.xaml
    /// </summary>
    public partial class ManPgConnectRecDisplay : System.Windows.Controls.Page
    {
        public ManPgConnectRecDisplay()
        {
            this.InitializeComponent();
        }
    }
}

namespace EvReader
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ManPgReceivingData.xaml
    /// </summary>
    public partial class ManPgReceivingData : Page
    {
        /// <summary>
        /// Manual page with no logic beyond loading its XAML content.
        /// </summary>
        public ManPgReceivingData()
        {
            InitializeComponent();
        }
    }
}

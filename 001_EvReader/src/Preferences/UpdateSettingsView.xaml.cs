using System.Windows.Controls;


namespace EvReader.Preferences
{
    /// <summary>
    /// Interaction logic for UpdateSettingsView.xaml
    /// </summary>
    public partial class UpdateSettingsView : UserControl
    {
        /// <summary>
        /// Update settings page. Its options are bound through UpdateSpanConverter.
        /// </summary>
        public UpdateSettingsView()
        {
            InitializeComponent();
        }
    }
}

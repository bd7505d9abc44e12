namespace EvReader
{
    using System.Windows;

    /// <summary>
    /// Preferences Window.
    /// </summary>
    public partial class PreferencesView : Window
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="PreferencesView" /> class.
        /// </summary>
        public PreferencesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method invoked when ok button is pressed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event arguments.</param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog and makes ShowDialog return true. Any other
            // close returns false, which the caller treats as cancel.
            DialogResult = true;
        }
    }
}

namespace EvReader.Update
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Page which presents "Check for updates..."
    /// </summary>
    public partial class CheckForUpdatesPage : Page
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckForUpdatesPage" /> class.
        /// </summary>
        /// <param name="uv">Parent window.</param>
        public CheckForUpdatesPage(UpdateView uv)
        {
            InitializeComponent();
            this.updateView = uv;
        }

        /// <summary>
        /// Method is invoked when cancel button is pressed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event arguments.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // This also closes the owning UpdateView. A check that is already running is not
            // interrupted; its result is discarded when it finishes.
            updateView.CancelCheckForUpdates();
        }

        /// <summary>
        /// Update view.
        /// </summary>
        private UpdateView updateView;
    }
}

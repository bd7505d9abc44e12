namespace EvReader
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;

    /// <summary>
    /// AboutForm form.
    /// </summary>
    public partial class AboutForm : Window
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="AboutForm" /> class.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method invoked when hyper link is clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Navigation arguments.</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The absolute URI is handed to the shell, which opens it with its default handler.
            // Setting Handled stops further routing of the navigation request.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}

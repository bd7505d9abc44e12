/*
 * Progress page that binds to the Updater passed in as its DataContext. Its Cancel button asks the
 * owning UpdateView to stop downloading.
 */
using System.Windows;
using System.Windows.Controls;
using ExtLibrary;

namespace EvReader.Update
{
    public partial class DownloadUpdatesPage : Page
    {
        private UpdateView updateView;
        public DownloadUpdatesPage(UpdateView updateView, Updater updater)
        {
            InitializeComponent();
            this.updateView = updateView;
            this.DataContext = updater;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            updateView.CancelDownloadUpdates();
        }
    }
}

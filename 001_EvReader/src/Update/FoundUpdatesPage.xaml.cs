/*
 * Page inside an update view that offers two choices: Download asks the view to go on with the
 * download, and Cancel closes the view. The view comes in through the constructor and is kept for
 * both handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvReader.Update
{
    public partial class FoundUpdatesPage : Page
    {
        private UpdateView updateView;

        public FoundUpdatesPage(UpdateView updateView)
        {
            InitializeComponent();
            this.updateView = updateView;
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            updateView.ProceedDownload();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            updateView.Close();
        }
    }
}

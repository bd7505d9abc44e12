/*
 * Page shown when no update is found. Its OK button closes the UpdateView window that created it.
 */
using System.Windows;
using System.Windows.Controls;
using ExtLibrary;

namespace EvReader.Update
{
    public partial class NoUpdatesPage : Page
    {
        private UpdateView updateView;
        public NoUpdatesPage(UpdateView updateView)
        {
            InitializeComponent();
            this.updateView = updateView;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            updateView.Close();
        }
    }
}

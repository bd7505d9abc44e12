/*
 * Page shown inside an update view, whose OK button closes that view. The view is passed in when
 * the page is constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvReader.Update
{
    public partial class ErrorPage : Page
    {
        private UpdateView updateView;

        public ErrorPage(UpdateView uv)
        {
            InitializeComponent();
            updateView = uv;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            updateView.Close();
        }
    }
}

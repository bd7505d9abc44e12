/*
 * A window hosts a Frame that walks the user through reading data from a recorder, one page per
 * step. The first page has two radio buttons for a recorder with or without a display.
 * btnNext_Click chooses the next page from the current page's type name and that choice, and
 * btnBack moves back through the frame's history. After every navigation, frame_LoadCompleted
 * enables or disables both buttons and sets the title from resources. The choice page is kept in a
 * field so that later steps can still read its radio buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using ExtLibrary;

namespace EvReader
{
    public partial class ManualForm : Window //Okno instrukcji pomagające w odczycie danych z rejestratora
    {
        /// <summary>
        /// The only page kept as an instance. Pages reached by Uri are new objects, but this one
        /// keeps its radio state for later steps.
        /// </summary>
        private ManPgChooseRecType manPgChooseRecType;
        
        public ManualForm()
        {
            InitializeComponent();
        }

        private void ManualForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribed before the first Navigate so that the opening page also gets its title
            // and button states.
            frame.NavigationService.LoadCompleted += frame_LoadCompleted;
            manPgChooseRecType = new ManPgChooseRecType();
            // Both radio buttons share one handler, because checking either one enables Next.
            RoutedEventHandler handler = manPgChooseRecType_Changed;
            manPgChooseRecType.radioBtnRecDisplay.Checked += handler;
            manPgChooseRecType.radioBtnRecNoDisplay.Checked += handler;
            frame.Navigate(manPgChooseRecType);
        }

        private void frame_LoadCompleted(object sender, NavigationEventArgs e)
        {
            if (frame.CanGoBack)
            {
                btnBack.IsEnabled = true;
            }
            else
            {
                btnBack.IsEnabled = false;
            }
            // Next stays off on the last page, ManPgOpeningFile, and until a recorder type has
            // been chosen.
            if (frame.Content.GetType().Name != "ManPgOpeningFile" && (manPgChooseRecType.radioBtnRecDisplay.IsChecked == true || manPgChooseRecType.radioBtnRecNoDisplay.IsChecked == true))
            {
                btnNext.IsEnabled = true;
            }
            else
            {
                btnNext.IsEnabled = false;
            }
            // Pages are matched by class name strings with no default case. A renamed page class
            // keeps the previous title.
            switch (frame.Content.GetType().Name)
            {
                case "ManPgChooseRecType":
                    txtTitle.Text = Properties.Resources.LblManPgChooseRecTypeTitle;
                    break;
                case "ManPgConnectRecDisplay":
                case "ManPgConnectRecNoDisplay":
                    txtTitle.Text = Properties.Resources.LblManPgConnectRecTitle;
                    break;
                case "ManPgPressAndHoldCBtn":
                    txtTitle.Text = Properties.Resources.LblManPgPressAndHoldCBtnTitle;
                    break;
                case "ManPgPressUpBtn":
                    txtTitle.Text = Properties.Resources.LblManPgPressUpBtnTitle;
                    break;
                case "ManPgPressOnboardBtn":
                    txtTitle.Text = Properties.Resources.LblManPgPressOnboardBtnTitle;
                    break;
                case "ManPgPressReadBtn":
                    txtTitle.Text = Properties.Resources.LblManPgPressReadBtnTitle;
                    break;
                case "ManPgReceivingData":
                    txtTitle.Text = Properties.Resources.LblManPgReceivingDataTitle;
                    break;
                case "ManPgSavingFile":
                    txtTitle.Text = Properties.Resources.LblManPgSavingFileTitle;
                    break;
                case "ManPgOpeningFile":
                    txtTitle.Text = Properties.Resources.LblManPgOpeningFileTitle;
                    break;
            }
        }

        private void manPgChooseRecType_Changed(object sender, RoutedEventArgs e)
        {
            btnNext.IsEnabled = true;
        }

        /// <summary>
        /// With a display the steps are ChooseRecType, ConnectRecDisplay, PressAndHoldCBtn,
        /// PressUpBtn, PressReadBtn, ReceivingData, SavingFile, OpeningFile. Without one,
        /// ConnectRecNoDisplay and PressOnboardBtn replace the connect and button steps.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            switch (frame.Content.GetType().Name)
            {
                case "ManPgChooseRecType":
                    if (manPgChooseRecType.radioBtnRecDisplay.IsChecked == true)
                    {
                        frame.Navigate(new Uri("ManPgConnectRecDisplay.xaml", UriKind.Relative));
                    }
                    else //dla manPgChooseRecType.radioBtnRecNoDisplay.IsChecked == true)
                    {
                        frame.Navigate(new Uri("ManPgConnectRecNoDisplay.xaml", UriKind.Relative));
                    }
                    break;
                case "ManPgConnectRecDisplay":
                case "ManPgConnectRecNoDisplay":
                    // Both connect pages share this case, so the radio choice picks the next step.
                    if (manPgChooseRecType.radioBtnRecDisplay.IsChecked == true)
                    {
                        frame.Navigate(new Uri("ManPgPressAndHoldCBtn.xaml", UriKind.Relative));
                    }
                    else if (manPgChooseRecType.radioBtnRecNoDisplay.IsChecked == true)
                    {
                        frame.Navigate(new Uri("ManPgPressOnboardBtn.xaml", UriKind.Relative));
                    }
                    break;
                case "ManPgPressAndHoldCBtn":
                    frame.Navigate(new Uri("ManPgPressUpBtn.xaml", UriKind.Relative));
                    break;
                case "ManPgPressUpBtn":
                case "ManPgPressOnboardBtn":
                    frame.Navigate(new Uri("ManPgPressReadBtn.xaml", UriKind.Relative));
                    break;
                case "ManPgPressReadBtn":
                    frame.Navigate(new Uri("ManPgReceivingData.xaml", UriKind.Relative));
                    break;
                case "ManPgReceivingData":
                    frame.Navigate(new Uri("ManPgSavingFile.xaml", UriKind.Relative));
                    break;
                case "ManPgSavingFile":
                    frame.Navigate(new Uri("ManPgOpeningFile.xaml", UriKind.Relative));
                    break;
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Reached only when Back is enabled, which frame_LoadCompleted allows only when the
            // frame has history.
            frame.GoBack();
        }
    }
}

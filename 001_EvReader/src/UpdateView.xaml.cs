namespace EvReader
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;
    using EvReader.Update;

    /// <summary>
    /// Update view.
    /// </summary>
    public partial class UpdateView : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateView" /> class.
        /// </summary>
        public UpdateView()
        {
            // In this form the window checks for updates itself, and the field initialisers supply
            // the Updater and checkForUpdates = true.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateView" /> class.
        /// </summary>
        /// <param name="u">Updater.</param>
        public UpdateView(Updater u)
            : this()
        {
            // Used when an update has already been found. The initialised Updater is replaced and
            // the check page is skipped.
            updater = u;
            checkForUpdates = false;
        }

        /// <summary>
        /// Method invoked when frame is loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void frame_Loaded(object sender, RoutedEventArgs e)
        {
            if (checkForUpdates)
            {
                this.frame.Navigate(new CheckForUpdatesPage(this));
                this.wrkCheck.WorkerSupportsCancellation = true;
                this.wrkCheck.DoWork += new DoWorkEventHandler(this.wrkCheck_DoWork);
                this.wrkCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.wrkCheck_RunWorkerCompleted);
                this.wrkCheck.RunWorkerAsync();
            }
            else
            {
                this.frame.Navigate(new FoundUpdatesPage(this));
            }
        }

        /// <summary>
        /// Work in progress.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void wrkCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = this.updater.CheckForUpdates();
            // Cancellation is tested only after the check returns, so a cancelled check still runs
            // to completion.
            if (this.wrkCheck.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Work completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void wrkCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After a cancel the window is already closed, so no page is shown.
            if (e.Cancelled)
            {
                return;
            }

            if (e.Error != null)
            {
                // Error is tested before Result, because reading Result would rethrow the check's
                // exception.
                this.frame.Navigate(new ErrorPage(this));
            }
            else if ((bool)e.Result)
            {
                this.frame.Navigate(new FoundUpdatesPage(this));
            }
            else
            {
                this.frame.Navigate(new NoUpdatesPage(this));
            }
        }

        /// <summary>
        /// Download updates.
        /// </summary>
        public void ProceedDownload()
        {
            this.frame.Navigate(new DownloadUpdatesPage(this, updater));
            // UpdateFailed is raised off the UI thread, so navigation to the error page goes
            // through the Dispatcher.
            updater.UpdateFailed += (s, e) => this.Dispatcher.BeginInvoke(new Action(() => this.frame.Navigate(new ErrorPage(this))));
            ThreadPool.QueueUserWorkItem(o =>
                {
                    // DownloadUpdates returns false only when no update URL is known.
                    if (!updater.DownloadUpdates())
                    {
                        this.Dispatcher.BeginInvoke(new Action(() => this.frame.Navigate(new ErrorPage(this))));
                    }
                });
        }

        /// <summary>
        /// Cancel check for updates.
        /// </summary>
        public void CancelCheckForUpdates()
        {
            this.wrkCheck.CancelAsync();
            this.Close();
        }

        /// <summary>
        /// Cancel download updates.
        /// </summary>
        public void CancelDownloadUpdates()
        {
            this.updater.CancelDownloadUpdates();
            this.Close();
        }

        /// <summary>
        /// Worker.
        /// </summary>
        BackgroundWorker wrkCheck = new BackgroundWorker();

        /// <summary>
        /// Determines whether check for updates in progress.
        /// </summary>
        private bool checkForUpdates = true;

        /// <summary>
        /// Updater.
        /// </summary>
        private Updater updater = new Updater();
    }
}

namespace EvReader.Update
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Xml.Linq;
    using System.Windows;


    /// <summary>
    /// Provides methods for application updates. Downloads setup file from web server and run it.
    /// </summary>
    public class Updater : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets download progress.
        /// </summary>
        /// <value> The DownloadProgress. </value>
        public int DownloadProgress
        {
            get
            {
                return this.downloadProgress;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Updater" /> class.
        /// </summary>
        public Updater()
        {
            // A path left in settings points to an installer from an earlier download. The file is
            // deleted if possible, and the path is cleared even when deletion fails.
            string path = Properties.Settings.Default.InstallerPath;

            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception)
                {
                }

                Properties.Settings.Default.InstallerPath = null;
            }

            // The handlers are attached once to the single WebClient. That client rejects a second
            // download while one is still running.
            this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadFileCompleted);
            this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.DownloadProgressChanged);
        } 

        /// <summary>
        /// Check for updates.
        /// </summary>
        /// <returns>True, if updates exist</returns>
        public bool CheckForUpdates()
        {
            var assem = Assembly.GetExecutingAssembly().GetName();

            // Loading the list blocks and throws on network or XML errors. Both callers run it on
            // a worker thread and treat an exception as a failed check.
            var doc = XElement.Load(Properties.Settings.Default.AppsUrl);
            var appNode = (from a in doc.Elements("app")
                           where a.Element("name") != null && a.Element("name").Value == assem.Name
                           select new
                           {
                               // A missing version becomes 0.0, which is never newer than the
                               // assembly. A malformed version string throws.
                               Version = a.Element("version") != null ? new Version(a.Element("version").Value) : new Version(),
                               Url = a.Element("url") != null ? a.Element("url").Value : string.Empty
                           }).FirstOrDefault();

            // Only the first entry with this assembly's name counts. It must be strictly newer and
            // have a URL; for example, 1.3 beats 1.2.5.
            if (appNode != null && appNode.Version > assem.Version && appNode.Url != string.Empty)
            {
                this.appUrl = appNode.Url;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Download updates.
        /// </summary>
        /// <returns>True, if downloading has started</returns>
        public bool DownloadUpdates()
        {
            if (string.IsNullOrEmpty(this.appUrl))
            {
                return false;
            }

            // download file from server
            var fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(this.appUrl));
            
            Properties.Settings.Default.InstallerPath = fileName;
            
            // This call returns at once. Progress and completion arrive through the handlers wired
            // in the constructor.
            this.client.DownloadFileAsync(new Uri(this.appUrl), fileName);

            return true;
        }

        /// <summary>
        /// Cancel download updates.
        /// </summary>
        public void CancelDownloadUpdates()
        {
            this.client.CancelAsync();
        }
        
        /// <summary>
        /// Executes when downloading file is completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // After a cancel, InstallerPath is kept and the partial file is left for the next
            // Updater's constructor to delete.
            if (e.Cancelled)
            {
                return;
            }

            // run downloaded file
            string path = Properties.Settings.Default.InstallerPath;

            try
            {
                // A failed download leaves a partial file or none, so it is removed below, not run.
                if (e.Error != null)
                {
                    throw e.Error;
                }

                // The installer is started with silent, no-restart arguments. Shutdown goes
                // through the Dispatcher because this handler can run off the UI thread.
                Process.Start(path, "/verysilent /norestart");
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                   Application.Current.Shutdown(); 
                }));
            }
            catch (Exception)
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception)
                {
                }

                Properties.Settings.Default.InstallerPath = null;

                if (this.UpdateFailed != null)
                {
                    this.UpdateFailed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Executes when downloading file progresses.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100.
            this.downloadProgress = e.ProgressPercentage;
            this.NotifyPropertyChanged("DownloadProgress");
        }

        /// <summary>
        /// PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs, off the UI thread, when the download fails or the installer cannot be started.
        /// </summary>
        public event EventHandler UpdateFailed;

        /// <summary>
        /// Notifies client, that property changed.
        /// </summary>
        /// <param name="propertyName">Modified property.</param>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Web client for downloading files.
        /// </summary>
        private WebClient client = new WebClient();

        /// <summary>
        /// Absolute file url.
        /// </summary>
        private string appUrl = string.Empty;

        /// <summary>
        /// Progress of downloading.
        /// </summary>
        private int downloadProgress;
    }
}

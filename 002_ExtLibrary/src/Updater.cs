using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Windows;

namespace ExtLibrary
{
    // Represent a tuple which is a composite of a version and url
    class UpdateInfo<TVersion, TUrl> { public TVersion Version { get; private set; } public TUrl Url { get; private set; } public UpdateInfo(TVersion version, TUrl url) { this.Version = version; this.Url = url; } }



    /// <summary>
    /// Represents an updating library
    /// </summary>
    public class Updater
    {
        private readonly string appsUrl;
        private string url;
        // A two letter language code
        private string lang;

        /// <summary>
        /// Only reported in the completion event. It does not interrupt a check that is running.
        /// </summary>
        private bool CancelCheck { get; set; }

        public string InstallerPath { get; private set; }


        #region Events
        /// <summary>
        /// Occurs when the updates checking operation has completed
        /// </summary>
        public event Events.CheckCompletedEventHandler CheckForUpdatesCompleted;
        /// <summary>
        /// Occurs when the updates are downloading at the time
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        #endregion

        /// <summary>
        /// A single WebClient serves every download, so only one download can run at a time.
        /// </summary>
        private WebClient client = new WebClient();


        /// <summary>
        /// Gets a instance object of Updater class
        /// </summary>
        /// <param name="appsUrl"></param>
        public Updater(string appsUrl)
        {
            // Whitespace-only URLs are rejected as well.
            if (string.IsNullOrWhiteSpace(appsUrl))
            {
                throw new ArgumentNullException();
            }

            this.appsUrl = appsUrl;

            // The download is started from a pool thread, so this and the completion callback run
            // on pool threads. Handlers must marshal to the UI themselves.
            this.client.DownloadProgressChanged += (s, e) =>
            {
                if (DownloadProgressChanged != null)
                    DownloadProgressChanged(this, e);
            };

            this.client.DownloadFileCompleted += (s, e) =>
            {
                // Exits if the download has canceled or failed, so no partial file is run
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }

                // Invokes a installer of the new version
                InstallUpdates();
            };
        }


        /// <summary>
        /// Begins an asynchronous operation of checking for new versions of application
        /// </summary>
        public void CheckForUpdatesAsync()
        {
            // Clear previous cancel flag
            CancelCheck = false;

            // Queue checking operation in thread pool
            ThreadPool.QueueUserWorkItem(o =>
            {
                // A list that can't be read counts as no updates; the failure goes to the log
                bool newUpdates = false;
                try
                {
                    // Runs on a pool thread. CheckForUpdatesCompleted is raised there too.
                    newUpdates = CheckForUpdates();
                }
                catch (Exception ex)
                {
                    Logger.Warning("Checking for updates failed", ex);
                }

                // Invoke the method which checks for updates has completed
                if (CheckForUpdatesCompleted != null)
                    CheckForUpdatesCompleted(this, new Events.CheckCompletedEventArgs(CancelCheck, newUpdates));
            });
        }


        /// <summary>
        /// Call to cancel the asynchronous checking operation. Execution is immediately
        /// returned to the caller of this method, and checking yet in progress will be canceled.
        /// </summary>
        public void CancelCheckAsync()
        {
            // Reset by the next CheckForUpdatesAsync.
            CancelCheck = true;
        }


        /// <summary>
        /// Start downloading of new version
        /// </summary>
        public void DownloadUpdatesAsync()
        {
            // Captured on the calling thread, because the pool thread does not carry the caller's
            // culture.
            lang = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

            // Invoke download in thread pool
            ThreadPool.QueueUserWorkItem(o =>
            {
                DownloadUpdates();
            });
        }


        /// <summary>
        /// Call to cancel the downloading operation that is currently in progress. Execution is immediately
        /// returned to the caller of this method.
        /// </summary>
        public void CancelDownloadAsync()
        {
            this.client.CancelAsync();
        }


        /// <summary>
        /// Synchronous checking for updates
        /// </summary>
        private bool CheckForUpdates()
        {
            var asm = Assembly.GetEntryAssembly().GetName();
            // DTDs in the list are ignored.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            XElement doc;
            using (var reader = XmlReader.Create(appsUrl, readerSettings))
            {
                doc = XElement.Load(reader);
            }

            // Finds the entry named like the entry assembly. More than one match makes
            // SingleOrDefault throw, which the caller logs and reports as no updates.
            var update = (from app in doc.Elements("app")
                          where ((string)app.Element("name")) == asm.Name
                          select new UpdateInfo<Version, string>(
                              app.Element("version") != null ? new Version(app.Element("version").Value) : null,
                              (string)app.Element("url")
                              )).SingleOrDefault();

            if (update != null && update.Version > asm.Version && !string.IsNullOrWhiteSpace(update.Url))
            {
                url = update.Url;
                // The file name is the last segment of the URL, e.g. ".../setup.exe" becomes
                // setup.exe in the temp folder.
                InstallerPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(url));
                return true;
            }

            return false;
        }


        /// <summary>
        /// Synchronous downloading of the new updates
        /// </summary>
        private void DownloadUpdates()
        {
            // Exit if reference to the url is not found
            if (string.IsNullOrWhiteSpace(url))
            {
                // Nothing is downloaded until a check has found a newer version, and no completion
                // is raised in that case.
                return;
            }

            // An existing file at InstallerPath is overwritten.
            this.client.DownloadFileAsync(new Uri(url), InstallerPath);
        }


        /// <summary>
        /// Invoke a installer of new updates
        /// </summary>
        private void InstallUpdates()
        {
            // Exit if not downloaded file occurs
            if (string.IsNullOrWhiteSpace(InstallerPath))
            {
                return;
            }

            try
            {
                // Start silent installation of the new version
                Process.Start(InstallerPath, "/silent /norestart /lang=" + lang);

                // Quit the current version
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Application.Current.Shutdown();
                }));
            }
            catch (Exception)
            {
                // If starting the installer or the shutdown fails, the downloaded file is removed.
                // A failure to delete it is ignored.
                try { File.Delete(InstallerPath); }
                catch (Exception) { }
            }
        }
    }
}

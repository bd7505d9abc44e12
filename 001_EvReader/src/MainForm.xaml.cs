/*
 * Main window that reads recorded data from a device on a background thread, shows progress,
 * converts the raw data file into a table and lets the user save it as CSV or as a copy of the raw
 * file. On load it checks for software updates once the configured interval has passed, and it
 * also opens preferences, the manual, the about box and the update dialog. The read thread
 * (ReadData) and a progress-polling thread (ProgressRead) share eventRecorder, and they touch
 * controls only through the Dispatcher.Invoke helpers. The saved flag is cleared when new data is
 * processed and set again by a successful save, and closing with unsaved data asks for
 * confirmation first.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Threading;
using System.Reflection;

using EvReader.Update;

namespace EvReader
{
    using Set = Properties.Settings;
    using Res = Properties.Resources;
    using ExtLibrary;

    public partial class MainForm : Window
    {
        /// <summary>
        /// Each command has a CanExecute handler below that always allows it and an Executed
        /// handler that does the work.
        /// </summary>
        public static RoutedCommand cmdSaveAs = new RoutedCommand();
        public static RoutedCommand cmdPreferences = new RoutedCommand();
        public static RoutedCommand cmdManual = new RoutedCommand();
        public static RoutedCommand cmdUpdate = new RoutedCommand();

        /// <summary>
        /// Shared by both worker threads and by btnRead_Click; setting CancelReceivingData is the
        /// only way a running read is stopped.
        /// </summary>
        private EventRecorder eventRecorder = new EventRecorder();
        private System.Windows.Forms.SaveFileDialog saveDlg;
        /// <summary>
        /// Replaced by ReadData after each completed read and written out by the CSV branch of
        /// saveDlg_FileOk.
        /// </summary>
        private System.Data.DataTable table = new System.Data.DataTable();
        /// <summary>
        /// Starts true, so closing before any read asks nothing; ReadData clears it and a
        /// successful save sets it again.
        /// </summary>
        private bool saved = true;
        /// <summary>
        /// trdProgressRead keeps polling only while trdReadData is alive.
        /// </summary>
        private Thread trdReadData, trdProgressRead;

        public MainForm()
        {
            InitializeComponent();
            // Using the recorder's buffer bounds as the bar's range lets ProgressRead put the
            // buffer length straight into the bar.
            progressBarRead.Minimum = EventRecorder.BufferMinValue;
            progressBarRead.Maximum = EventRecorder.BufferMaxValue;

            // settings first run
            if (Set.Default.FirstRun)
            {
                Set.Default.FirstRun = false;

                // Centres the window on the primary screen and then raises it by 22; for example,
                // a 1920x1080 screen and an 800x600 window give Left 560 and Top 218.
                this.Left = (SystemParameters.PrimaryScreenWidth - this.Width) / 2;
                this.Top = (SystemParameters.PrimaryScreenHeight - this.Height) / 2 - 22;
            }
        }

        private void MainForm_Loaded(object sender, RoutedEventArgs e)
        {
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            Application.Current.Properties["AppName"] = assemblyName.Name;
            // Stored as Major.Minor.Build, for example 1.2.3; the message boxes use AppName as
            // their caption.
            Application.Current.Properties["AppVer"] = assemblyName.Version.Major + "." + assemblyName.Version.Minor + "." + assemblyName.Version.Build;

            // check for software updates
            DateTime lastUpdate = Set.Default.LastUpdate;
            TimeSpan updateSpan = Set.Default.UpdateSpan;
            // Checks when no check has ever been recorded, or when a positive span has passed; a
            // zero span stops periodic checks after the first one.
            if(lastUpdate == DateTime.MinValue || (updateSpan.Ticks > 0 && DateTime.Now >= lastUpdate.Add(updateSpan)))
            {
                Logger.Information("Checking for updates");

                Update.Updater updater = new Update.Updater();
                BackgroundWorker bgw = new BackgroundWorker();
                // The check runs off the UI thread, while the completed handler runs on the thread
                // that started the worker, so the dialog can be shown there.
                bgw.DoWork += delegate(object s, DoWorkEventArgs a)
                {
                    a.Result = updater.CheckForUpdates();
                };
                bgw.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs a)
                {
                    // Error is tested first because reading Result after a failed DoWork throws.
                    if (a.Error != null)
                        Logger.Warning("Checking for updates failed", a.Error);
                    else if ((bool)a.Result)
                    {
                        Logger.Information("Updates found");

                        // Passing the updater that found the update makes the dialog open directly
                        // on the found-updates page without checking again.
                        UpdateView uv = new UpdateView(updater);
                        uv.Owner = this;
                        uv.ShowDialog();
                    }
                    else
                        Logger.Information("No updates found");
                };
                bgw.RunWorkerAsync();

                // The time is recorded when the check starts, not when it succeeds, so a failed
                // check still waits a full span before the next try.
                Set.Default.LastUpdate = DateTime.Now;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if(!saved)
            {
                // Cancel keeps the window open, Yes runs Save As before closing, and No closes and
                // discards the data.
                MessageBoxResult mbr = MsgBox.ShowQuestion(Res.MsgBoxSaveConfirmation, true);
                if(mbr == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if(mbr == MessageBoxResult.Yes)
                    cmdSaveAs.Execute(null, null);
            }

            // Settings changed during the session, such as LastUpdate and FirstRun, are persisted
            // on every close that is not cancelled.
            Set.Default.Save();

            base.OnClosing(e);
        }

        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutForm about = new AboutForm();
            about.Owner = this;
            about.ShowDialog();
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void InitializeSaveDlg()
        {
            // Created on the first Save As and then reused for later saves.
            saveDlg = new System.Windows.Forms.SaveFileDialog();
            saveDlg.Filter = Res.SaveDlgFilter;
            saveDlg.DefaultExt = ".csv";
            saveDlg.FileOk += new System.ComponentModel.CancelEventHandler(saveDlg_FileOk);
        }

        /// <summary>
        /// Any extension other than .csv copies the raw data file; only .csv exports the processed
        /// table.
        /// </summary>
        void saveDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Logger.Information("Saving data to file");

            FileInfo fi = new FileInfo(saveDlg.FileName);

            try
            {
                // Extension comparison ignores case, so ".CSV" is exported as CSV too.
                switch(fi.Extension.ToLowerInvariant())
                {
                    // The dialog has already asked before an existing file is overwritten.
                    case ".dat": File.Copy(EventRecorder.DataFilePath, saveDlg.FileName, true); break;
                    case ".csv": Tools.CSVFormat.Export(table, saveDlg.FileName, false); break;
                    default: File.Copy(EventRecorder.DataFilePath, saveDlg.FileName, true); break;
                }

                Logger.Information("Data saved to file: " + saveDlg.FileName);

                saved = true;
            }
            catch(Exception ex)
            {
                Logger.Warning("Problem with saving data", ex);
                
                MessageBox.Show(
                    Res.SaveDlgMsgBoxNoAccessTextPart1 + saveDlg.FileName + Res.SaveDlgMsgBoxNoAccessTextPart2,
                    (string)Application.Current.Properties["AppName"],
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                // Keeps the dialog open so another path can be chosen; saved stays false.
                e.Cancel = true;
            }
        }

        private void CanExecuteCmdSaveAs(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ExecutedCmdSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            if (saveDlg == null)
                InitializeSaveDlg();

            // The result is ignored because saveDlg_FileOk does the actual saving.
            saveDlg.ShowDialog();
        }

        private void CanExecuteCmdPreferences(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ExecutedCmdPreferences(object sender, ExecutedRoutedEventArgs e)
        {
            // Saving first makes the Reload below restore exactly the state from before the dialog
            // opened.
            Set.Default.Save();
            string lastlang = Set.Default.UILanguage;

            PreferencesView pv = new PreferencesView();
            pv.Owner = this;

            if (pv.ShowDialog() == false)
            {
                // A dialog that is closed without OK discards its edits, but the PreferencesIndex
                // chosen in it survives the reload.
                byte tmpPrefIndx = Set.Default.PreferencesIndex;

                // reload settings
                Set.Default.Reload();

                // keep the selected preferences index
                Set.Default.PreferencesIndex = tmpPrefIndx;
            }

            if (Set.Default.UILanguage != lastlang)
            {
                // Strings are read when a window is built, so a language change is applied by
                // building a fresh MainForm, which starts with an empty table.
                Window old = Application.Current.MainWindow;
                Res.Culture = new System.Globalization.CultureInfo(Set.Default.UILanguage);

                var form = new MainForm();
                // The new window becomes MainWindow before the old one closes, so closing the old
                // one does not end the application. Closing it still runs its OnClosing, which
                // offers to save unsaved data.
                Application.Current.MainWindow = form;
                old.Close();
                form.Show();

                old = null;
                GC.Collect();
            }
        }

        private void CanExecuteCmdManual(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ExecutedCmdManual(object sender, ExecutedRoutedEventArgs e)
        {
            ManualForm mf = new ManualForm();
            mf.Owner = this;
            // Shown without blocking, so the manual can stay open beside the main window.
            mf.Show();
        }

        private void CanExecuteCmdUpdate(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ExecutedCmdUpdate(object sender, ExecutedRoutedEventArgs e)
        {
            // Without an updater, UpdateView runs its own check and shows the checking page first.
            UpdateView uv = new UpdateView();
            uv.Owner = this;
            uv.ShowDialog();
        }

        private void SetStatus(string status)
        {
            this.textStatus.Text = status;
        }
        /// <summary>
        /// The helpers below let worker threads reach controls; Invoke blocks until the UI thread
        /// has run the delegate.
        /// </summary>
        private void SetStatusTrd(string status)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action<string>(SetStatus), status);
        }

        private void SetBtnReadContent(string content)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(delegate()
                    { this.btnRead.Content = content; }));
        }
        private void SetProgressReadValue(int value)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(delegate()
                    { this.progressBarRead.Value = value; }));
        }
        private int GetProgressReadValue()
        {
            int value = 0;
            // Because Invoke is synchronous, value is already set when it is returned.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(delegate()
                    { value = (int)this.progressBarRead.Value; }));
            return value;
        }
        private void SetBtnReadEnabled(bool value)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(delegate()
                    { this.btnRead.IsEnabled = value; }));
        }

        /// <summary>
        /// Runs on trdReadData. CancelReceivingData is checked before receiving and again after
        /// disconnecting, so a cancel during connect skips the read. Disconnect follows every
        /// successful connect. Every path ends by resetting the progress bar and the button.
        /// </summary>
        private void ReadData()
        {
            Logger.Information("Read data started");

            SetProgressReadValue(EventRecorder.BufferMinValue);
            SetBtnReadContent(Res.BtnReadTextCancel);
            SetStatusTrd(Res.LblStatusTextSearch);

            Logger.Information("Connect procedure started");
            if(eventRecorder.Connect(0))
            { 
                if(!eventRecorder.CancelReceivingData)
                { 
                    SetStatusTrd(Res.LblStatusTextRead);
                    eventRecorder.ReceiveData();
                }

                Logger.Information("Disconnecting from device");

                eventRecorder.Disconnect();

                if(!eventRecorder.CancelReceivingData)
                {
                    SetProgressReadValue(EventRecorder.BufferMaxValue);
                    // The button stays disabled while the data is processed, so a cancel cannot be
                    // requested that no longer applies.
                    SetBtnReadEnabled(false);
                    SetStatusTrd(Res.LblStatusTextProcess);

                    // Builds the table from the raw file written during the read, using the
                    // device's central number.
                    table = DataProcessor.ProcessToTable(
                        EventRecorder.DataFilePath,
                        eventRecorder.GetCentralNumber());

                    saved = false;

                    // Save As must run on the UI thread, so the prompt appears as soon as the data
                    // is ready.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        cmdSaveAs.Execute(null, null);
                    }));

                    SetStatusTrd(Res.LblStatusTextReadCompleted);
                }
                else
                {
                    Logger.Information("Read data canceled");
                    SetStatusTrd(Res.LblStatusTextReadCanceled);
                }
            }
            else
            {
                Logger.Warning("No device has been found");
                
                MessageBox.Show(Res.BtnReadMsgBoxNoCommunicationText,
                    (string)Application.Current.Properties["AppName"],
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                
                SetStatusTrd(Res.LblStatusTextNoCommunication);
            }

            Logger.Information("Connect procedure ended");

            SetProgressReadValue(EventRecorder.BufferMinValue);
            SetBtnReadContent(Res.BtnReadText);
            SetBtnReadEnabled(true);

            Logger.Information("Read data finished");
        }

        private void ProgressRead()
        {
            // The loop ends on its own once the read thread finishes.
            while(trdReadData != null && trdReadData.IsAlive)
            {
                int value = eventRecorder.GetBufferLength();

                // The value is only raised, never lowered, so the bar does not move backward;
                // readings of 120 and then 90 leave it at 120.
                if (value > GetProgressReadValue())
                    SetProgressReadValue(value);

                // Polls once per second.
                Thread.Sleep(1000);
            }
        }
        
        private void btnRead_Click(object sender, RoutedEventArgs e)
        {
            // The same button starts a read and, while one is running, cancels it.
            if(trdReadData != null && trdReadData.IsAlive)
            {
                if (MessageBox.Show(Res.BtnReadMsgBoxCancelReadText,
                    (string)Application.Current.Properties["AppName"],
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Disabled until ReadData notices the flag and re-enables the button at its
                    // end.
                    this.btnRead.IsEnabled = false;

                    Logger.Information("Canceling read data");

                    eventRecorder.CancelReceivingData = true;
                }
            }
            else
            {
                Logger.Information("Starting read data");

                trdReadData = new Thread(new ThreadStart(ReadData));
                // Background threads do not keep the process alive after the window closes.
                trdReadData.IsBackground = true;
                trdReadData.Start();

                // Started after trdReadData is assigned and running, so the IsAlive check in
                // ProgressRead does not exit at once.
                trdProgressRead = new Thread(new ThreadStart(ProgressRead));
                trdProgressRead.IsBackground = true;
                trdProgressRead.Start();
            }
        }
    }
}

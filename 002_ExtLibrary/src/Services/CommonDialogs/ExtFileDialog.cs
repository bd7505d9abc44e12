using System.ComponentModel;
using System.Windows.Forms;

namespace ExtLibrary.Services.CommonDialogs
{
    /// <summary>
    /// Base ExtFileDialog wrapper.
    /// </summary>
    /// <typeparam name="T">The type of WinForms dialog.</typeparam>
    internal abstract class ExtFileDialog<T> : ExtCommonDialog<T>, IFileDialog
        where T : FileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtFileDialog&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="dialog">The file dialog.</param>
        protected ExtFileDialog(T dialog) : base(dialog) { }

        #region IFileDialog Members

        /// <summary>
        /// Handlers attach to the wrapped dialog itself. Setting Cancel in a FileOk handler keeps
        /// the dialog open.
        /// </summary>
        public event CancelEventHandler FileOk
        {
            add { dialog.FileOk += value; }
            remove { dialog.FileOk -= value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box automatically adds an extension to a file name if the user omits the extension.
        /// </summary>
        public bool AddExtension
        {
            get { return dialog.AddExtension; }
            set { dialog.AddExtension = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.
        /// </summary>
        public bool CheckFileExists
        {
            get { return dialog.CheckFileExists; }
            set { dialog.CheckFileExists = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a path that does not exist.
        /// </summary>
        public bool CheckPathExists
        {
            get { return dialog.CheckPathExists; }
            set { dialog.CheckPathExists = value; }
        }

        /// <summary>
        /// Gets or sets the default file name extension.
        /// </summary>
        public string DefaultExt
        {
            // Given without a leading dot, for example "txt"; a leading dot is removed.
            get { return dialog.DefaultExt; }
            set { dialog.DefaultExt = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box returns the location of the file referenced by the shortcut or whether it returns the location of the shortcut (.lnk).
        /// </summary>
        public bool DereferenceLinks
        {
            get { return dialog.DereferenceLinks; }
            set { dialog.DereferenceLinks = value; }
        }

        /// <summary>
        /// Gets or sets a string containing the file name selected in the file dialog box.
        /// </summary>
        public string FileName
        {
            // An empty string, not null, when nothing has been chosen.
            get { return dialog.FileName; }
            set { dialog.FileName = value; }
        }

        /// <summary>
        /// Gets the file names of all selected files in the dialog box.
        /// </summary>
        public string[] FileNames
        {
            // Empty before a selection. A single selection gives one element, and Multiselect
            // allows more.
            get { return dialog.FileNames; }
        }

        /// <summary>
        /// Gets or sets the current file name filter string, which determines the choices that appear in the "Save as file type" or "Files of type" box in the dialog box.
        /// </summary>
        public string Filter
        {
            // Pairs of description and pattern separated by '|', for example "Text|*.txt|All|*.*".
            // A malformed pair count throws ArgumentException.
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        /// <summary>
        /// Gets or sets the index of the filter currently selected in the file dialog box.
        /// </summary>
        public int FilterIndex
        {
            // One-based, so the first filter pair is index 1.
            get { return dialog.FilterIndex; }
            set { dialog.FilterIndex = value; }
        }

        /// <summary>
        /// Gets or sets the initial directory displayed by the file dialog box.
        /// </summary>
        public string InitialDirectory
        {
            get { return dialog.InitialDirectory; }
            set { dialog.InitialDirectory = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box restores the current directory before closing.
        /// </summary>
        public bool RestoreDirectory
        {
            // When false, browsing in the dialog may change the process's current directory, which
            // affects relative paths elsewhere.
            get { return dialog.RestoreDirectory; }
            set { dialog.RestoreDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the file dialog box title.
        /// </summary>
        public string Title
        {
            get { return dialog.Title; }
            set { dialog.Title = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box accepts only valid Win32 file names.
        /// </summary>
        public bool ValidateNames
        {
            get { return dialog.ValidateNames; }
            set { dialog.ValidateNames = value; }
        }

        #endregion
    }
}

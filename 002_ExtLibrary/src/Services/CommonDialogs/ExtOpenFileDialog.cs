using System.IO;
using System.Windows.Forms;

namespace ExtLibrary.Services.CommonDialogs
{
    /// <summary>
    /// Wrapper for open file dialog.
    /// </summary>
    internal class ExtOpenFileDialog : ExtFileDialog<OpenFileDialog>, IOpenFileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtOpenFileDialog"/> class.
        /// </summary>
        public ExtOpenFileDialog() : base(new OpenFileDialog()) { }

        /// <summary>
        /// Gets or sets a value indicating whether multiple files can be selected in the dialog box.
        /// </summary>
        public bool Multiselect
        {
            // Must be true for FileNames to hold more than one path.
            get { return dialog.Multiselect; }
            set { dialog.Multiselect = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the read-only check box is selected.
        /// </summary>
        public bool ReadOnlyChecked
        {
            get { return dialog.ReadOnlyChecked; }
            set { dialog.ReadOnlyChecked = value; }
        }

        /// <summary>
        /// Gets a string containing the file name of the selected file.
        /// </summary>
        public string SafeFileName
        {
            // File name and extension only, without the directory.
            get { return dialog.SafeFileName; }
        }

        /// <summary>
        /// Gets file names of all selected files in the dialog box.
        /// </summary>
        public string[] SafeFileNames
        {
            // One name without a directory for each selected file.
            get { return dialog.SafeFileNames; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Open dialog box contains a read-only check box.
        /// </summary>
        public bool ShowReadOnly
        {
            // ReadOnlyChecked has a visible effect only when this is true.
            get { return dialog.ShowReadOnly; }
            set { dialog.ShowReadOnly = value; }
        }

        /// <summary>
        /// Creates a read-only stream for the file selected in the dialog.
        /// </summary>
        /// <returns>A new file stream for read access.</returns>
        /// <exception cref="T:System.Security.SecurityException">
        /// The user lacks appropriate permissions to read files. 
        /// -or- Denial of this request is based on a username, password, or other user-specific information. 
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The file name is empty, contains only white spaces, or contains invalid characters.
        /// </exception>
        /// <exception cref="T:System.UnauthorizedAccessException">
        /// Cannot create the log file. User is not assigned to the Administrators local group.
        /// </exception>
        /// <exception cref="T:System.IO.FileNotFoundException">
        /// The file cannot be found.
        /// </exception>
        /// <exception cref="T:System.IO.DirectoryNotFoundException">
        /// The file's directory cannot be found.
        /// </exception>
        /// <exception cref="T:System.IO.IOException">
        /// An I/O error occurred, such as specifying FileMode.CreateNew when the file specified by path already exists.-or- 
        /// The system is running Windows 98 or Windows 98 Second Edition and have share set to FileShare.FileShare.Read.-or- 
        /// The stream has been closed. 
        /// </exception>
        public Stream OpenFile()
        {
            // Opens the selected file for reading; the caller owns the returned stream and must
            // dispose it.
            return dialog.OpenFile();
        }
    }
}

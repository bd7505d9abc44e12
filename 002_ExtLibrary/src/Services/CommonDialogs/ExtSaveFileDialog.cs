using System.IO;
using System.Windows.Forms;

namespace ExtLibrary.Services.CommonDialogs
{
    /// <summary>
    /// Wrapper for save file dialog.
    /// </summary>
    internal class ExtSaveFileDialog : ExtFileDialog<SaveFileDialog>, ISaveFileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtSaveFileDialog"/> class.
        /// </summary>
        public ExtSaveFileDialog() : base(new SaveFileDialog()){ }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box prompts the user for permission to create a file if the user specifies a file that does not exist.
        /// </summary>
        public bool CreatePrompt
        {
            // The prompt appears only when the chosen file does not exist yet.
            get { return dialog.CreatePrompt; }
            set { dialog.CreatePrompt = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Save As dialog box displays a warning if the user specifies the name of a file that already exists.
        /// </summary>
        public bool OverwritePrompt
        {
            // When true, the user must confirm before an existing file is chosen again.
            get { return dialog.OverwritePrompt; }
            set { dialog.OverwritePrompt = value; }
        }

        /// <summary>
        /// Opens the file selected with the selected read/write permission.
        /// </summary>
        /// <returns>A <see cref="T:System.IO.FileStream"/> that specifies the read/write access for the file.</returns>
        /// <exception cref="T:System.Security.SecurityException">
        /// The user lacks appropriate permissions to read files. 
        /// -or- Denial of this request is based on a username, password, or other user-specific information. 
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// No file was selected. 
        /// </exception>
        /// <exception cref="T:System.UnauthorizedAccessException">
        /// Cannot create the log file. User is not assigned to the Administrators local group.
        /// </exception>
        /// <exception cref="T:System.IO.FileNotFoundException">
        /// The file cannot be found.
        /// </exception>
        /// <exception cref="T:System.IO.IOException">
        /// An I/O error occurred, such as specifying FileMode.CreateNew when the file specified by path already exists.-or- 
        /// The system is running Windows 98 or Windows 98 Second Edition and have share set to FileShare.FileShare.Read.-or- 
        /// The stream has been closed. 
        /// </exception>
        public Stream OpenFile()
        {
            // Opens the selected file for read and write access. The caller owns the returned
            // stream and must dispose it, and without a file name the call throws
            // ArgumentException.
            return dialog.OpenFile();
        }
    }
}

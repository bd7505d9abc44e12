/*
 * Describes a file-picking dialog built on ICommonDialog, so view models can set its options, show
 * it and read FileName or FileNames without depending on a concrete dialog class.
 */
using System.ComponentModel;

namespace ExtLibrary.Services
{
    /// <summary>
    /// A dialog box from which the user selects a file.
    /// </summary>
    public interface IFileDialog : ICommonDialog
    {
        /// <summary>
        /// The handler gets CancelEventArgs, whose Cancel flag it can set.
        /// </summary>
        event CancelEventHandler FileOk;
        bool AddExtension { get; set; }
        bool CheckFileExists { get; set; }
        bool CheckPathExists { get; set; }
        string DefaultExt { get; set; }
        bool DereferenceLinks { get; set; }
        string FileName { get; set; }
        string[] FileNames { get; }
        string Filter { get; set; }
        int FilterIndex { get; set; }
        string InitialDirectory { get; set; }
        bool RestoreDirectory { get; set; }
        string Title { get; set; }
        bool ValidateNames { get; set; }
    }
}

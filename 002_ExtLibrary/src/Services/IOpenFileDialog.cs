using System.IO;

namespace ExtLibrary.Services
{
    /// <summary>
    /// A dialog box that prompts the user to open a file.
    /// </summary>
    public interface IOpenFileDialog : IFileDialog
    {
        bool Multiselect { get; set; }
        bool ReadOnlyChecked { get; set; }
        string SafeFileName { get; }
        string[] SafeFileNames { get; }
        bool ShowReadOnly { get; set; }
        Stream OpenFile();
    }
}

using System.IO;

namespace ExtLibrary.Services
{
    /// <summary>
    /// A dialog box that prompts the user for a location to save a file.
    /// </summary>
    public interface ISaveFileDialog : IFileDialog
    {
        bool CreatePrompt { get; set; }
        bool OverwritePrompt { get; set; }
        Stream OpenFile();
    }
}

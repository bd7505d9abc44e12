using System.Windows.Forms;

namespace ExtLibrary.Services
{
    /// <summary>
    /// A common dialog box.
    /// </summary>
    public interface ICommonDialog
    {
        object Tag { get; set; }
        void Reset();
        DialogResult ShowDialog();
    }
}

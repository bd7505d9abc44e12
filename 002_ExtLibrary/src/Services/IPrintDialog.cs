/*
 * Describes a print dialog using the WPF printing types: page limits and range, the printable
 * area, the queue and ticket, and methods that print a paginated document or a visual under a
 * description.
 */
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ExtLibrary.Services
{
    /// <summary>
    /// A dialog box that configures a printer and prints.
    /// </summary>
    public interface IPrintDialog
    {
        uint MaxPage { get; set; }
        uint MinPage { get; set; }
        PageRange PageRange { get; set; }
        PageRangeSelection PageRangeSelection { get; set; }
        double PrintableAreaHeight { get; }
        double PrintableAreaWidth { get; }
        PrintQueue PrintQueue { get; set; }
        PrintTicket PrintTicket { get; set; }
        bool UserPageRangeEnabled { get; set; }
        void PrintDocument(DocumentPaginator documentPaginator, string description);
        void PrintVisual(Visual visual, string description);
        /// <summary>
        /// Returns bool? rather than the Windows Forms DialogResult, as this interface does not
        /// extend ICommonDialog.
        /// </summary>
        bool? ShowDialog();
    }
}

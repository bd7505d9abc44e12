/*
 * Adapts the WPF PrintDialog to IPrintDialog by forwarding every member to one wrapped dialog
 * instance. Because that instance lives as long as this object, the page range, queue and ticket
 * chosen in one ShowDialog call remain set for later print calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Printing;

namespace ExtLibrary.Services.CommonDialogs
{
    internal class ExtPrintDialog : IPrintDialog
    {
        /// <summary>
        /// Created with the object and never replaced, so settings made through the setters persist
        /// until this adapter is discarded.
        /// </summary>
        private PrintDialog printDialog = new PrintDialog();


        #region IPrintDialog members
        public uint MaxPage
        {
            get { return this.printDialog.MaxPage; }
            set { this.printDialog.MaxPage = value; }
        }
        public uint MinPage
        {
            get { return this.printDialog.MinPage; }
            set { this.printDialog.MinPage = value; }
        }
        /// <summary>
        /// Meaningful when PageRangeSelection is UserPages; MinPage and MaxPage bound what the user
        /// may enter.
        /// </summary>
        public PageRange PageRange
        {
            get { return this.printDialog.PageRange; }
            set { this.printDialog.PageRange = value; }
        }
        public PageRangeSelection PageRangeSelection
        {
            get { return this.printDialog.PageRangeSelection; }
            set { this.printDialog.PageRangeSelection = value; }
        }
        /// <summary>
        /// Read-only because the wrapped dialog derives these sizes from the selected queue and
        /// ticket.
        /// </summary>
        public double PrintableAreaHeight
        {
            get { return this.printDialog.PrintableAreaHeight; }
        }
        public double PrintableAreaWidth
        {
            get { return this.printDialog.PrintableAreaWidth; }
        }
        public PrintQueue PrintQueue
        {
            get { return this.printDialog.PrintQueue; }
            set { this.printDialog.PrintQueue = value; }
        }
        public PrintTicket PrintTicket
        {
            get { return this.printDialog.PrintTicket; }
            set { this.printDialog.PrintTicket = value; }
        }
        public bool UserPageRangeEnabled
        {
            get { return this.printDialog.UserPageRangeEnabled; }
            set { this.printDialog.UserPageRangeEnabled = value; }
        }
        public void PrintDocument(DocumentPaginator documentPaginator, string description)
        {
            this.printDialog.PrintDocument(documentPaginator, description);
        }
        public void PrintVisual(Visual visual, string description)
        {
            this.printDialog.PrintVisual(visual, description);
        }
        /// <summary>
        /// Returns the wrapped dialog's result unchanged; callers should print only when it is
        /// true.
        /// </summary>
        public bool? ShowDialog()
        {
            return this.printDialog.ShowDialog();
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using System.Windows.Interop;

namespace ExtLibrary.Services.CommonDialogs
{
    /// <summary>
    /// Base ExtCommonDialog wrapper.
    /// </summary>
    /// <typeparam name="T">The type of WinForms dialog.</typeparam>
    internal abstract class ExtCommonDialog<T> : ICommonDialog
        where T : CommonDialog
    {
        /// <summary>
        /// The wrapped WinForms dialog; derived wrappers read and write its settings directly.
        /// </summary>
        protected readonly T dialog;
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtCommonDialog&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="dialog">The CommonDialog.</param>
        protected ExtCommonDialog(T dialog)
        {
            // Rejected here so every member can use the dialog without its own check.
            if (dialog == null)
            {
                throw new ArgumentNullException("dialog");
            }
            this.dialog = dialog;
        }

        /// <summary>
        /// Gets or sets an object containing data to associate with the dialog.
        /// </summary>
        public object Tag
        {
            get { return dialog.Tag; }
            set { dialog.Tag = value; }
        }


        /// <summary>
        /// Resets all dialog properties to their default values.
        /// </summary>
        public void Reset()
        {
            dialog.Reset();
        }

        /// <summary>
        /// Runs a common dialog box with a default owner.
        /// </summary>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult"/> values.</returns>
        /// <exception cref="T:System.Reflection.TargetException">
        /// The dialog box failed to open, possibly due to an invalid value for a property.-or- The dialog box could not open due to an error with the Win32 commondialog.-or- The user canceled one of the common dialog pages during a call to <see cref="M:System.Windows.Forms.CommonDialog.ShowDialog(System.IWin32Window)"/>.
        /// </exception>
        public DialogResult ShowDialog()
        {
            // Shown without an explicit owner, so WinForms uses the active window. The result is a
            // WinForms DialogResult, not WPF's bool?.
            return dialog.ShowDialog();
        }
    }
}

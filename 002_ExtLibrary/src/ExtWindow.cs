using System;
using System.Windows;
using System.Windows.Data;

namespace ExtLibrary
{
    /// <summary>
    /// Extended version of Window, that used within Mvvm pattern
    /// </summary>
    public class ExtWindow : Window
    {
         /// <summary>
         /// One delegate instance is kept so the same reference can be removed from RequestClose.
         /// </summary>
         private readonly Action requestClose;
         public ExtWindow()
         {
             // Set binding to retrieve current language from window manager
             SetBinding(LanguageProperty, new Binding("Language") { Source = WindowManager.Instance });
             // Set binding for DialogResult
             SetBinding(DialogCloser.DialogResultProperty, new Binding("DialogResult"));
             requestClose = () => Close();
             // Hooking DataContextChanged keeps the close subscription on the current view model
             // when it is replaced.
             DataContextChanged += OnDataContextChanged;
         }

        /// <summary>
        /// Subscribe/Unsubscribe RequestClose event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhook the old view model so it can no longer close this window.
            if (e.OldValue is DialogViewModel)
            {
                ((DialogViewModel)e.OldValue).RequestClose -= requestClose;
            }
            if (e.NewValue is DialogViewModel)
            {
                ((DialogViewModel)e.NewValue).RequestClose += requestClose;
            }
        }
    }
}

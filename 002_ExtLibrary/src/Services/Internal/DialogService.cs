using System;
using System.Windows;
using ExtLibrary.Services.CommonDialogs;

namespace ExtLibrary.Services.Internal
{
    /// <summary>
    /// IDialogService implementation with UserInterface related services.
    /// </summary>
    internal class DialogService : IDialogService
    {
        /// <summary>
        /// Shows a modeless window that represents the specified ViewModel.
        /// </summary>
        /// <param name="ownerViewModel">The owner ViewModel.</param>
        /// <param name="viewModel">The ViewModel.</param>
        public void Show(object ownerViewModel, object viewModel)
        {
            // Returns at once, and the window is not kept, so this service cannot close it later.
            var window = CreateView(ownerViewModel, viewModel);
            window.Show();
        }

        /// <summary>
        /// Opens a modal window that represents the specified ViewModel.
        /// </summary>
        /// <param name="ownerViewModel">The owner ViewModel.</param>
        /// <param name="viewModel">The ViewModel.</param>
        /// <returns>DialogResult of modal window.</returns>
        public bool? ShowDialog(object ownerViewModel, object viewModel)
        {
            var window = CreateView(ownerViewModel, viewModel);
            // Blocks until the window closes and returns its DialogResult, which is null if the
            // window closed without one.
            return window.ShowDialog();
        }

        public IOpenFileDialog CreateOpenFileDialog()
        {
            return new ExtOpenFileDialog();
        }

        public ISaveFileDialog CreateSaveFileDialog()
        {
            return new ExtSaveFileDialog();
        }

        public IPrintDialog CreatePrintDialog()
        {
            return new ExtPrintDialog();
        }

        /// <summary>
        /// Creates a view that represents the specified ViewModel.
        /// </summary>
        /// <param name="ownerViewModel">The owner ViewModel.</param>
        /// <param name="viewModel">The ViewModel.</param>
        /// <returns>View for given ViewModel.</returns>
        private Window CreateView(object ownerViewModel, object viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            // Views are registered in application resources, keyed by the view-model Type with the
            // view Type as the value. FindResource throws when the key is missing, so the null
            // check below catches only values that are not a Type.
            var viewType = Application.Current.FindResource(viewModel.GetType()) as Type;

            if (viewType == null)
            {
                throw new Exception("No View for ViewModel found.");
            }

            // The view type needs a public parameterless constructor.
            var window = Activator.CreateInstance(viewType) as Window;
            if (window == null)
            {
                throw new Exception("View is not a valid Window type.");
            }
            // Owner stays null when no open window has the owner view model as its DataContext.
            window.Owner = FindView(ownerViewModel);
            // If the view is an ExtWindow, setting DataContext also subscribes it to a
            // DialogViewModel's RequestClose.
            window.DataContext = viewModel;
            return window;
        }

        /// <summary>
        /// Find View which uses given ViewModel as DataContext.
        /// </summary>
        /// <param name="viewModel">The ViewModel.</param>
        /// <returns>View for given ViewModel.</returns>
        private Window FindView(object viewModel)
        {
            if (viewModel == null)
            {
                return null;
            }
            
            foreach (Window window in Application.Current.Windows)
            {
                // Compared by reference, so the first window holding this exact instance becomes
                // the owner.
                if (window.DataContext == viewModel)
                {
                    return window;
                }
            }
            return null;
        }
    }
}

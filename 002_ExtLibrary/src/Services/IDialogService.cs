namespace ExtLibrary.Services
{
    /// <summary>
    /// Shows windows for view models, and creates the common dialogs.
    /// </summary>
    public interface IDialogService
    {
        void Show(object ownerViewModel, object viewModel);
        bool? ShowDialog(object ownerViewModel, object viewModel);
        IOpenFileDialog CreateOpenFileDialog();
        ISaveFileDialog CreateSaveFileDialog();
        IPrintDialog CreatePrintDialog();
    }
}

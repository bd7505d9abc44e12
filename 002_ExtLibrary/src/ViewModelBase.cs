using ExtLibrary.Services;

namespace ExtLibrary
{
    public abstract class ViewModelBase : ObservableObject
    {
        /// <summary>
        /// ViewModel specific helper function to look up services from ServiceContainer.
        /// Can be used eg. to get dialog service used to show message boxes, file dialogs etc.
        /// </summary>
        public TService GetService<TService>() where TService : class
        {
            // Resolves from the shared ServiceContainer, where ServiceInjector.InjectServices
            // registers the dialog and message services.
            return ServiceContainer.Instance.GetService<TService>();
        }
    }
}

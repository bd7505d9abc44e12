using ExtLibrary.Services.Internal;

namespace ExtLibrary.Services
{
    public static class ServiceInjector
    {
        /// <summary>
        /// Repository for services that are used within ViewModels
        /// </summary>
        /// <remarks>Wrappers for services that conforms to the MVVM pattern.</remarks>
        public static void InjectServices()
        {
            // Must run before ViewModelBase.GetService can resolve either of these services.
            ServiceContainer.Instance.AddService<IDialogService>(new DialogService());
            ServiceContainer.Instance.AddService<IMessageService>(new MessageService());
        }
    }
}

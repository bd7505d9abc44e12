/*
 * Base for dialog view models. DialogResult raises a change notification so a bound view can
 * react, and Close raises RequestClose for any view that subscribed.
 */
using System;

namespace ExtLibrary
{
    /// <summary>
    /// Base class for dialog ViewModels
    /// </summary>
    public abstract class DialogViewModel : ViewModelBase
    {
        private bool? dialogResult;

        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }

        public event Action RequestClose;

        protected void Close()
        {
            // With no subscriber, Close does nothing.
            if (RequestClose != null)
            {
                RequestClose();
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ExtLibrary
{
    /// <summary>
    /// Implements logic for automatic notification of changes.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks whether a property name exists on this object.  This method should be called before calling OnPropertyChanged,
        /// to verify that the property being raised actually exists.  This is only run when debugging, so there is no performance hit.
        /// </summary>
        /// <param name="propertyName">The name of the property to verify.</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(String propertyName)
        {
            // Verify that the property name matches a real, public, instance property on this object
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                // Calls compile only in DEBUG builds, so this method must have no side effects the
                // program depends on.
                Debug.Fail("Invalid property name: " + propertyName);
            }
        }

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied first, so a handler removed on another thread cannot leave a
            // null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
            	// A null or empty propertyName tells WPF bindings that all properties changed.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

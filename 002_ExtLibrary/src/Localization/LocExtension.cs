using System;
using System.Reflection;
using System.Resources;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace ExtLibrary.Localization
{
    /// <summary>
    /// Represent a localized MarkupExtension
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    [ContentProperty("Key")]
    public class LocExtension : MarkupExtension
    {
        /// <summary>
        /// Either a DependencyProperty or a PropertyInfo. UpdateTargetValue writes through it.
        /// </summary>
        private object targetProperty;
        /// <summary>
        /// Holds the single target. The reference is weak, so a localized element can still be
        /// collected.
        /// </summary>
        private WeakReference targetObject;
        /// <summary>
        /// Set only after a call whose target was not a DependencyObject (e.g. a Setter). Later
        /// calls for real DependencyObjects are appended here instead of replacing targetObject.
        /// </summary>
        private List<WeakReference> targetObjects;


        /// <summary>
        /// Represent a translation key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Represent a formatting for a translation
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Indicate if current markup extensions is alive
        /// </summary>
        internal bool IsAlive
        {
            get
            {
                // In list mode the extension counts as alive while any target is alive. An empty
                // list counts as dead.
                if (this.targetObjects != null)
                {
                    foreach (var target in this.targetObjects)
                    {
                        if (target.IsAlive)
                        {
                            return true;
                        }
                    }
                    return false;
                }

                return this.targetObject.IsAlive;
            }
        }


        /// <summary>
        /// Initialize a new instance of LocExtension
        /// </summary>
        public LocExtension()
        { }

        /// <summary>
        /// Initialize a new instance of LocExtension
        /// </summary>
        public LocExtension(string key)
        {
            this.Key = key;
        }


        /// <summary>
        /// Provides a value
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

            // Without a target service the value is returned but nothing is registered, so it is
            // not updated when the language changes.
            if (provideValueTarget != null)
            {
                // Check if the target is a DependencyProperty
                if (provideValueTarget.TargetProperty is DependencyProperty)
                {
                    this.targetProperty = provideValueTarget.TargetProperty;

                    // Check if the target object is DependencyObject
                    if (provideValueTarget.TargetObject is DependencyObject)
                    {
                        var newTarget = new WeakReference(provideValueTarget.TargetObject);

                        // Only the first DependencyObject target registers with
                        // LocalizationManager. In list mode the extension is already registered.
                        if (this.targetObjects != null)
                        {
                            this.targetObjects.Add(newTarget);
                        }
                        else
                        {
                            this.targetObject = newTarget;
                            LocalizationManager.AddLocalization(this);
                        }
                    }
                    // Otherwise is not a DependencyObject (e.g. a Setter for Trigger)
                    else
                    {
                        // Returns the extension itself rather than a value. The targets it is
                        // later applied to arrive through further calls.
                        this.targetObjects = new List<WeakReference>();
                        LocalizationManager.AddLocalization(this);
                        return this;
                    }
                }
                // Otherwise is not a DependencyProperty (e.g. a PropertyInfo for a MVVM like model)
                else if (provideValueTarget.TargetProperty is PropertyInfo)
                {
                    // The value is written back through reflection on each update.
                    this.targetProperty = provideValueTarget.TargetProperty;
                    this.targetObject = new WeakReference(provideValueTarget.TargetObject);
                    LocalizationManager.AddLocalization(this);
                }
            }

            // Gives the initial value. Registration only keeps the target in step afterwards.
            return GetValue(this.Key, this.Format);
        }


        /// <summary>
        /// Update target values for the current Markup Extensions
        /// </summary>
        internal void UpdateTargetValue()
        {
            // Targets that have been collected are skipped, not removed.
            var property = this.targetProperty;

            if (property != null)
            {
                // DependencyProperty of a DependencyObject
                if (property is DependencyProperty)
                {
                    if (this.targetObject != null)
                    {
                        var target = this.targetObject.Target as DependencyObject;
                        if (target != null)
                        {
                            target.SetValue((DependencyProperty)property, LocExtension.GetValue(this.Key, this.Format));
                        }
                    }
                    else if (this.targetObjects != null)
                    {
                        foreach (var element in this.targetObjects)
                        {
                            var target = element.Target as DependencyObject;
                            if (target != null)
                            {
                                target.SetValue((DependencyProperty)property, LocExtension.GetValue(this.Key, this.Format));
                            }
                        }
                    }
                }
                // Property info of a model
                else if (property is PropertyInfo)
                {
                    var target = this.targetObject.Target;
                    if (target != null)
                    {
                        ((PropertyInfo)property).SetValue(target, LocExtension.GetValue(this.Key, this.Format), null);
                    }
                }
            }
        }


        /// <summary>
        /// Gets a value from the resource
        /// </summary>
        private static object GetValue(string key, string format)
        {
            // A null or empty key gives "" without consulting the resource manager.
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            var resourceManager = LocalizationManager.ResourceManager;

            // A missing resource, or no resource manager, gives "", so Format is still applied
            // around it.
            object value = resourceManager != null ? resourceManager.GetObject(key) ?? string.Empty : string.Empty;

            // The value is passed as {0}. For example, a resource "Name" with Format "{0}:" gives
            // "Name:", and with the resource missing it gives ":".
            return string.IsNullOrEmpty(format) ? value : string.Format(format, value);
        }
    }
}

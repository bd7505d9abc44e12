/*
 * Binding preset to the application settings object so XAML can bind to a setting by path alone.
 */
using System.Windows.Data;
using System.Windows.Markup;

namespace ExtLibrary.SettingBinding
{
    public class SettingBindingExtension : Binding
    {
        public SettingBindingExtension()
        {
            Initialize();
        }

        public SettingBindingExtension(string path) : base(path)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.Source = SettingsManager.Settings;
            // Both constructors run this, so every instance gets the same source and rule.
            this.ValidationRules.Add(new NullValidator());
        }
    }
}

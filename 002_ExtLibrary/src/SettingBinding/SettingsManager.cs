/*
 * Finds the entry application's settings class by reflection once, when the type is first used,
 * and exposes that one instance for binding.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Configuration;

namespace ExtLibrary.SettingBinding
{
    public class SettingsManager
    {
        // The settings object itself
        static readonly ApplicationSettingsBase settings = GetSettings();
        public static ApplicationSettingsBase Settings { get { return settings; } }



        // Get the settings object
        static ApplicationSettingsBase GetSettings()
        {

            Assembly assembly = Assembly.GetEntryAssembly();

            // GetEntryAssembly is null when called from unmanaged code; then Settings stays null.
            if (assembly != null)
            {
                Type[] types = (from t in assembly.GetTypes()
                                where t.IsSubclassOf(typeof(ApplicationSettingsBase))
                                select t).ToArray();

                if (types.Length != 0)
                {
                    // With several settings classes, the first in GetTypes order wins;
                    // IsSubclassOf also matches indirect subclasses.
                    Type type = types[0];

                    PropertyInfo defaultInstanceInfo = type.GetProperty("Default", BindingFlags.Public | BindingFlags.Static);

                    if (defaultInstanceInfo != null)
                    {
                        // Using the public static Default property shares the instance the
                        // application itself uses, rather than creating a separate copy.
                        return defaultInstanceInfo.GetValue(null, null) as ApplicationSettingsBase;
                    }
                    else
                    {
                        return Activator.CreateInstance(type) as ApplicationSettingsBase;
                    }
                }
            }

            return null;
        }
    }
}

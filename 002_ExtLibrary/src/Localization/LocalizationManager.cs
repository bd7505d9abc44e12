using System.Collections.Generic;
using System.Resources;

namespace ExtLibrary.Localization
{
    /// <summary>
    /// Holds the resources that localized values come from, and the markup extensions that show
    /// them, so that they can be updated when the language changes.
    /// </summary>
    public static class LocalizationManager
    {
        private static readonly List<LocExtension> localizations = new List<LocExtension>();

        /// <summary>
        /// Gets or sets the resources of the application, which it sets at start.
        /// </summary>
        public static ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Keeps a markup extension so that its target is updated on a language change.
        /// </summary>
        internal static void AddLocalization(LocExtension localization)
        {
            localizations.Add(localization);
        }

        /// <summary>
        /// Drops the markup extensions whose targets are gone and updates the others.
        /// </summary>
        internal static void UpdateLocalizations()
        {
            localizations.RemoveAll(l => !l.IsAlive);
            foreach (var localization in localizations)
            {
                localization.UpdateTargetValue();
            }
        }
    }
}

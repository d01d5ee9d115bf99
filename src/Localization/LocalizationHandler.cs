using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Reflection;
using System.IO;
using Localization.Cultures;

namespace Localization
{
    /// <summary>
    /// The handler of localization
    /// </summary>
    public class LocalizationHandler
    {
        #region DEFAULTS

        // English
        private const string DefaultCultureCode = "en-US";

        #endregion

        #region PUBLIC VARIABLES

        /// <summary>
        /// Filled once by the static constructor, in directory enumeration order.
        /// </summary>
        public static List<CultureInfo> SupportedCultures { get; }
        public static CultureInfo DefaultCulture { get; }

        #endregion

        #region PRIVATE VARIABLES

        private Resources resources;

        #endregion

        #region STATIC VARIABLES

        /// <summary>
        /// If we found locales?
        /// </summary>
        private static readonly bool bFoundInstalledCultures;

        #endregion

        #region PROVIDERS

        public static ObjectDataProvider ResourceProvider
        {
            get { 
                // Cached after the first lookup. It needs Application.Current to be set and an
                // ObjectDataProvider under the key "Resources"; FindResource throws if that key is
                // absent.
                return m_provider ?? (m_provider = (ObjectDataProvider) Application.Current.FindResource("Resources"));
            }
        }
 
        static ObjectDataProvider m_provider;

        #endregion

        #region PUBLIC FUNCTIONS

        public Resources GetResourceInstance()
        {
            // Each call replaces the stored instance with a new one.
            this.resources = new Resources();
            return this.resources;
        }

        /// <summary>
        /// Changes the application's current culture.
        /// </summary>
        /// <param name="culture">The new culture.</param>
        public static void ChangeCulture(CultureInfo culture)
        {
            // Check if culture isn't null else we can't change it...
            if (culture != null)
            {
                // Check if culture is supported
                if (SupportedCultures.Contains(culture))
                {
                    // Set the new culture to this application.
                    Resources.Culture = culture;

                    // refresh the provider
                    ResourceProvider.Refresh();
                }
            }
        }

        /// <summary>
        /// Looks up the translation of a resource key and fills in its placeholders
        /// </summary>
        /// <param name="key"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public static string TranslateHardKey(string key, params string[] arguments)
        {
            // Fetch the property
            var type = typeof(Resources);
            // Only public static string properties count as translatable keys.
            var properties = type.GetProperties(BindingFlags.Static | BindingFlags.Public)
                .Where(p => p.PropertyType == typeof(string));
            // Names match case-sensitively. An unknown key leaves prop null, so the result is
            // null.
            var prop = properties.FirstOrDefault(p => p.Name == key);
            var translation = (string)prop?.GetValue(null);

            // Format it if possible
            return FormatTranslation(translation, arguments);
        }

        public static string FormatTranslation(string translation, params string[] arguments)
        {
            string res = translation;
            // A null translation stays null, and null arguments return the text unchanged.
            if (translation != null && arguments != null)
            {
                for (int i = 0; i < arguments.Length; i++)
                {
                    // Placeholders are plain text "%0", "%1" and so on, replaced in index order.
                    // For example, "Hello %0, you have %1 mails" with ["Ann", "3"] gives "Hello
                    // Ann, you have 3 mails".
                    res = res.Replace("%" + i, arguments[i]);
                }
            }

            return res;
        }

        #endregion

        #region CTOR AND STATICS

        // Find installed locales
        static LocalizationHandler()
        {
            // Initialize collection
            SupportedCultures = new List<CultureInfo>();

            // Are we searching for the first time?
            if (!bFoundInstalledCultures)
            {
                // Initialize InvariantCulture
                var c = new CultureInfo("");

                // Search for installed
                var appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // A subfolder counts as a supported culture only if its name is a known culture
                // and it holds this assembly's satellite file "<name>.resources.dll". Folders with
                // any other name are skipped by the catches below.
                foreach (var folder in Directory.GetDirectories(appDir))
                {
                    try
                    {
                        // Get directory
                        var dir = new DirectoryInfo(folder);

                        // Try to get culture info
                        c = CultureInfo.GetCultureInfo(dir.Name);

                        // Search for resources.dll file
                        var appName = Assembly.GetExecutingAssembly().GetName().Name;
                        var count = dir.GetFiles($"{Path.GetFileNameWithoutExtension(appName)}.resources.dll").Length;

                        // Did we found any resources.dll file?
                        if (count != 0)
                            SupportedCultures.Add(c);
                    }
                    catch (CultureNotFoundException)
                    {
                        // This Exception will be ignored (ignore e.g. "src" folder)
                    }
                    catch (ArgumentException)
                    {
                        // This exception too... (ignore "Clients Data")
                    }
                }

                // So we found all the local things
                bFoundInstalledCultures = true;

                // Set the default culture to EN
                var en = SupportedCultures.FirstOrDefault(culture => culture.Name == DefaultCultureCode);
                // Falls back to a plain en-US culture even when no en-US satellite folder was
                // found.
                DefaultCulture = en ?? new CultureInfo(DefaultCultureCode);
            }
        }

        #endregion
    }
}

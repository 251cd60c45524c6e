/*
 * DBat's localized texts, looked up by their English text.
 */
using AlraLio.Localization;

namespace AlraLio.Utility.Localization
{
    public class ResourceBundleDBat : ResourceBundle
    {
        /// <summary>
        /// Null until the first GetResourceBundle call, and then shared by every caller.
        /// </summary>
        private static ResourceBundleDBat s_bundle;

        private ResourceBundleDBat()
            : base("DBat.Resources.DBatStrings", typeof(ResourceBundleDBat).Assembly)
        {
        }

        /// <summary>
        /// Creates the bundle on first use from this assembly's DBatStrings resources, and returns
        /// that same instance on later calls.
        /// </summary>
        public static ResourceBundleDBat GetResourceBundle()
        {
            if (s_bundle == null)
                s_bundle = new ResourceBundleDBat();
            return s_bundle;
        }
    }
}

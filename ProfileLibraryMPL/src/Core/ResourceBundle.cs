/*
 * Localized texts looked up by their English text. The base class reads the named resources of an
 * assembly (and its satellite assemblies) for the current UI culture and falls back to the key
 * itself when no resource holds the text or the resources do not exist.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace AlraLio.Localization
{
    public class ResourceBundle
    {
        private readonly ResourceManager m_resourceManager;

        public ResourceBundle(String baseName, Assembly asm)
        {
            m_resourceManager = new ResourceManager(baseName, asm);
        }

        public String GetString(String key)
        {
            String text = null;
            try
            {
                text = m_resourceManager.GetString(key, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                // No resources for this culture nor neutral ones: the English key is the text.
            }
            return text ?? key;
        }
    }
}

namespace ProfileLibraryMPL.Resources
{
    /// <summary>
    /// The library's texts. No neutral resources ship (the keys are the English texts); a
    /// translation is added as a satellite assembly holding ProfileLibraryMPL.Resources.ProfilerMPL.
    /// </summary>
    public class ResourceBundleProfilerMPL : AlraLio.Localization.ResourceBundle
    {
        private static ResourceBundleProfilerMPL s_bundle;

        private ResourceBundleProfilerMPL()
            : base("ProfileLibraryMPL.Resources.ProfilerMPL", typeof(ResourceBundleProfilerMPL).Assembly)
        {
        }

        public static ResourceBundleProfilerMPL GetResourceBundleProfilerMPL()
        {
            if (s_bundle == null)
                s_bundle = new ResourceBundleProfilerMPL();
            return s_bundle;
        }
    }
}

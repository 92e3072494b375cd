/*
 * Looks up an auditor definition by key and wraps its style in a GridStyleCustomizer; an unknown
 * key throws ArgumentException.
 */
using System;
using MibeNo.Foundation;

namespace MibeNo.UI
{
    public class StyleManager
    {
        private PlatformDefinition platform;

        public StyleManager(PlatformDefinition platform)
        {
            this.platform = platform;
        }

        public IDataGridViewCustomizer GetDataGridViewCustomizer(string key)
        {
            if(!platform.AuditorDefinitions.Contains(key))
                throw new ArgumentException(string.Format("No Auditor Definition named \"{0}\"", key));
            // A Style that is not a GridStyle becomes null, which makes the customizer do nothing.
            return new GridStyleCustomizer(platform.AuditorDefinitions[key].Style as GridStyle);
        }
    }
}

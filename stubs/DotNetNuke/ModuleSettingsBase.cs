// Stand-in for DNN's ModuleSettingsBase: a module's Settings control.
namespace DotNetNuke.Entities.Modules
{
    using System.Collections;

    public class ModuleSettingsBase : PortalModuleBase
    {
        public Hashtable TabModuleSettings
        {
            get { return this.Settings; }
        }

        public virtual void LoadSettings()
        {
        }

        public virtual void UpdateSettings()
        {
        }
    }
}

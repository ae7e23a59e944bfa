// Stand-in for DNN's ModuleController: tab module settings, in memory.
namespace DotNetNuke.Entities.Modules
{
    using System.Collections;
    using System.Collections.Generic;

    public class ModuleController
    {
        private static Dictionary<int, Hashtable> tabModuleSettings = new Dictionary<int, Hashtable>();

        public void UpdateTabModuleSetting(int tabModuleId, string settingName, string settingValue)
        {
            GetTabModuleSettings(tabModuleId)[settingName] = settingValue;
        }

        internal static Hashtable GetTabModuleSettings(int tabModuleId)
        {
            if (!tabModuleSettings.ContainsKey(tabModuleId))
            {
                tabModuleSettings[tabModuleId] = new Hashtable();
            }

            return tabModuleSettings[tabModuleId];
        }
    }
}

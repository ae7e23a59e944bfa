// Stand-in for DNN's PortalModuleBase: the host page sets what a module control knows of its page.
namespace DotNetNuke.Entities.Modules
{
    using System.Collections;
    using DotNetNuke.Entities.Portals;
    using DotNetNuke.Entities.Users;

    public class PortalModuleBase : System.Web.UI.UserControl
    {
        public PortalModuleBase()
        {
            this.UserInfo = new UserInfo() { UserID = -1 };
        }

        public int PortalId { get; set; }

        public int ModuleId { get; set; }

        public int TabModuleId { get; set; }

        public UserInfo UserInfo { get; set; }

        public PortalSettings PortalSettings { get; set; }

        public int UserId
        {
            get { return this.UserInfo.UserID; }
        }

        /// <summary>
        /// Returns tab module settings only, whereas DNN's Settings also merges in the module's own
        /// settings.
        /// </summary>
        public Hashtable Settings
        {
            get { return ModuleController.GetTabModuleSettings(this.TabModuleId); }
        }
    }
}

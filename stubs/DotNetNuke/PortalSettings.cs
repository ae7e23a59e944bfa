// Stand-in for DNN's PortalSettings: the module only hands it on.
namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
    }
}

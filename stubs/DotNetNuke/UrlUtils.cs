// Stand-in for DNN's UrlUtils: a pop-up is a new window.
namespace DotNetNuke.Common.Utilities
{
    using System.Web;
    using System.Web.UI;
    using DotNetNuke.Entities.Portals;

    public class UrlUtils
    {
        public static string PopUpUrl(string url, Control control, PortalSettings portalSettings, bool onClickEvent, bool responseRedirect)
        {
            return "(window.open('" + HttpUtility.JavaScriptStringEncode(url) + "'), false)";
        }
    }
}

// Stand-in for DNN's Globals: addresses of the host page.
namespace DotNetNuke.Common
{
    using System.Collections.Generic;
    using System.Web;

    public class Globals
    {
        public static string NavigateURL()
        {
            return NavigateURL(string.Empty);
        }

        public static string NavigateURL(string controlKey, params string[] additionalParameters)
        {
            var query = new List<string>(additionalParameters);
            if (!string.IsNullOrEmpty(controlKey))
            {
                query.Insert(0, "ctl=" + controlKey);
            }

            var path = HttpContext.Current.Request.Path;
            return query.Count == 0 ? path : path + "?" + string.Join("&", query);
        }
    }
}

// Stand-in for DNN's Exceptions: a module's error shows in the module.
namespace DotNetNuke.Services.Exceptions
{
    using System;
    using System.Web;
    using System.Web.UI;

    public class Exceptions
    {
        public static void ProcessModuleLoadException(Control control, Exception exception)
        {
            control.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(exception.Message)));
        }
    }
}

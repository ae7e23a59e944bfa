// Stand-in for DNN's LabelControl: a field's label; its markup is controls/LabelControl.ascx.
namespace DotNetNuke.UI.UserControls
{
    public class LabelControl : System.Web.UI.UserControl
    {
        public string Text { get; set; }
    }
}

namespace ZaldaVia.PinDNN.Board
{
    public partial class AddPin
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl validationPanel;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.DataList lstResults;
        protected DotNetNuke.UI.UserControls.LabelControl plUrl;
        protected System.Web.UI.WebControls.TextBox Url;
        protected System.Web.UI.WebControls.LinkButton FetchImages;
        protected System.Web.UI.WebControls.RequiredFieldValidator valUrl;
        protected DotNetNuke.UI.UserControls.LabelControl plImageList;
        protected System.Web.UI.WebControls.Literal ImageList;
        protected DotNetNuke.UI.UserControls.LabelControl plImageUrl;
        protected System.Web.UI.WebControls.TextBox ImageUrl;
        protected DotNetNuke.UI.UserControls.LabelControl plDescription;
        protected System.Web.UI.WebControls.TextBox Description;
        protected System.Web.UI.WebControls.LinkButton cmdUpdate;
        protected System.Web.UI.WebControls.LinkButton cmdCancel;
    }
}

namespace ZaldaVia.PinDNN.Board
{
    public partial class View
    {
        protected System.Web.UI.WebControls.HyperLink AddPin;
        protected System.Web.UI.WebControls.HyperLink FollowingPins;
        protected System.Web.UI.WebControls.HyperLink MyPins;
        protected System.Web.UI.WebControls.HyperLink RecentPins;
        protected System.Web.UI.WebControls.Literal PinImages;
    }
}

namespace ZaldaVia.PinDNN.Board
{
    public partial class Settings
    {
        protected System.Web.UI.WebControls.DropDownList BoardList;
    }
}

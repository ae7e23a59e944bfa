<%@ Page Language="C#" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Xml.Linq" %>
<%@ Import Namespace="DotNetNuke.Entities.Modules" %>
<%@ Import Namespace="DotNetNuke.Entities.Portals" %>
<%@ Import Namespace="DotNetNuke.Entities.Users" %>
<%@ Import Namespace="DotNetNuke.Entities.Users.Social" %>
<%-- Stand-in for a DNN page: portal 0 holding one module of ZaldaVia.PinDNN.Board, with sign-in and follow boxes. --%>
<script runat="server">
    private PortalModuleBase module;

    protected void Page_Init(object sender, EventArgs e)
    {
        var manifest = XDocument.Load(this.Server.MapPath("~/DesktopModules/ZaldaVia/ZaldaVia.PinDNN.Board/ZaldaVia.PinDNN.Board.dnn"));
        var key = this.Request.QueryString["ctl"] ?? string.Empty;
        var source = manifest.Descendants("moduleControl").First(c => c.Element("controlKey").Value == key).Element("controlSrc").Value;
        this.module = (PortalModuleBase)this.LoadControl("~/" + source);
        this.module.ID = "module";
        this.module.ModuleId = this.module.TabModuleId = Convert.ToInt32(this.Request.QueryString["mid"] ?? "1");
        this.module.PortalSettings = new PortalSettings();
        if (this.Request.IsAuthenticated)
        {
            this.module.UserInfo = this.FindOrCreateUser(this.User.Identity.Name);
        }

        this.Holder.Controls.Add(this.module);
        this.SignedIn.Visible = this.Request.IsAuthenticated;
        this.SignedOut.Visible = !this.Request.IsAuthenticated;
        this.Update.Visible = this.module is ModuleSettingsBase;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Update.Visible)
        {
            ((ModuleSettingsBase)this.module).LoadSettings();
        }
    }

    private UserInfo FindOrCreateUser(string name)
    {
        var user = UserController.GetUserByName(0, name);
        if (user == null)
        {
            user = new UserInfo() { Username = name };
            UserController.CreateUser(user);
        }

        return user;
    }

    protected void SignIn_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SetAuthCookie(this.FindOrCreateUser(this.SignInName.Text).Username, false);
        this.Response.Redirect(this.Request.RawUrl);
    }

    protected void SignOut_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        this.Response.Redirect(this.Request.RawUrl);
    }

    protected void Follow_Click(object sender, EventArgs e)
    {
        var followed = this.FindOrCreateUser(this.FollowName.Text);
        RelationshipController.AddUserRelationship(new UserRelationship() { UserId = this.module.UserId, RelatedUserId = followed.UserID, Status = RelationshipStatus.Accepted });
        this.Response.Redirect(this.Request.RawUrl);
    }

    protected void Update_Click(object sender, EventArgs e)
    {
        ((ModuleSettingsBase)this.module).UpdateSettings();
        this.Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "mid=" + this.module.ModuleId));
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>PinDNN Board</title>
    <script src="/javascript/jquery/jquery.min.js"></script>
</head>
<body>
    <form runat="server">
        <asp:Panel ID="SignedOut" runat="server">
            <asp:TextBox ID="SignInName" runat="server" />
            <asp:Button ID="SignIn" runat="server" Text="Sign in" CausesValidation="false" OnClick="SignIn_Click" />
        </asp:Panel>
        <asp:Panel ID="SignedIn" runat="server">
            <%: this.User.Identity.Name %>
            <asp:Button ID="SignOut" runat="server" Text="Sign out" CausesValidation="false" OnClick="SignOut_Click" />
            <asp:TextBox ID="FollowName" runat="server" />
            <asp:Button ID="Follow" runat="server" Text="Follow" CausesValidation="false" OnClick="Follow_Click" />
        </asp:Panel>
        <a href="?ctl=Settings">Settings</a>
        <hr />
        <asp:PlaceHolder ID="Holder" runat="server" />
        <asp:Button ID="Update" runat="server" Text="Update" OnClick="Update_Click" />
    </form>
</body>
</html>

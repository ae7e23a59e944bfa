/*
 * Renders a module's pins as HTML boxes. Page_Load first resolves the configured board from module
 * settings and stops if none matches. Otherwise anonymous visitors get recent pins with the
 * navigation hidden, and signed-in users get their own, recent or followed pins depending on the
 * pins query value. Each pin becomes an encoded link with its image, description and username,
 * written to the PinImages literal.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;
    using System.Text;
    using DotNetNuke.Common;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Content.Taxonomy;
    using DotNetNuke.Entities.Modules;

    public partial class View : PortalModuleBase
    {
        private PinController pinController = new PinController();
        /// <summary>
        /// Set by SetBoardTopic to the board matching the module setting, or to a placeholder term
        /// when none matches.
        /// </summary>
        public Term BoardTopic { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pinController.Initialize(this.PortalId);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.SetBoardTopic();
            // Without a matching board, no links are set up and no pins are loaded.
            if (this.BoardTopic == null)
            {
                this.DisplayNotConfiguredMessage();
                return;
            }

            this.RecentPins.NavigateUrl = DotNetNuke.Common.Globals.NavigateURL(string.Empty, "pins=recent");

            System.Collections.Generic.IEnumerable<DisplayPin> pins = null;
            if (!this.Request.IsAuthenticated)
            {
                this.MyPins.Visible = false;
                this.FollowingPins.Visible = false;
                this.AddPin.Visible = false;
                this.RecentPins.Visible = false;
                pins = this.pinController.RecentPins(this.PortalId, this.ModuleId);
            }
            else
            {
                this.AddPin.Attributes.Add("onclick", "return " + UrlUtils.PopUpUrl(DotNetNuke.Common.Globals.NavigateURL("AddPin", "mid=" + this.ModuleId.ToString()), this, this.PortalSettings, true, false));
                this.FollowingPins.NavigateUrl = DotNetNuke.Common.Globals.NavigateURL();
                this.MyPins.NavigateUrl = DotNetNuke.Common.Globals.NavigateURL(string.Empty, "pins=my");

                // pins=my, in any letter case, shows the user's own pins. Any other pins value
                // shows recent pins, and no value shows pins from followed users.
                if (this.Request.QueryString["pins"] != null)
                {
                    if (this.Request.QueryString["pins"].ToLower() == "my")
                    {
                        this.MyPins.Attributes.Add("style", "font-weight:bold");
                        pins = this.pinController.MyPins(this.PortalId, this.ModuleId, this.UserInfo);
                    }
                    else
                    {
                        this.RecentPins.Attributes.Add("style", "font-weight:bold");
                        pins = this.pinController.RecentPins(this.PortalId, this.ModuleId);
                    }
                }
                else
                {
                    this.FollowingPins.Attributes.Add("style", "font-weight:bold");
                    pins = this.pinController.FollowedPins(this.PortalId, this.ModuleId, this.UserInfo);
                }
            }

            var sb = new StringBuilder();
            int count = 0;
            foreach (var pin in pins)
            {
                sb.Append("<div class=\"box pin-photo\">");
                // GetLinkUrl limits link targets to http and https addresses, and every value is
                // HTML encoded before it goes into the markup.
                sb.Append("<a href=\"" + System.Web.HttpUtility.HtmlAttributeEncode(GetLinkUrl(pin.Url)) + "\" target=\"_new\"><img src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(pin.ImageUrl) + "\" width=\"200\" /></a>");
                sb.Append("<div class=\"pin-description\">" + System.Web.HttpUtility.HtmlEncode(pin.Description) + "</div>");
                // A pin whose user was not found encodes a null name, which leaves the user line
                // empty.
                sb.Append("<div class=\"pin-user\">" + System.Web.HttpUtility.HtmlEncode(pin.User?.Username) + "</div>");
                sb.Append("</div>");
                count++;
            }

            // count tells whether any pin was written, since pins may be a deferred sequence with
            // no length to check.
            if (count > 0)
            {
                this.PinImages.Text = sb.ToString();
            }
            else
            {
                this.PinImages.Text = "<h3>No pins found</h3>";
            }
        }

        private static string GetLinkUrl(string url)
        {
            Uri uri;
            // Anything that does not parse as an absolute http or https address, such as a
            // javascript: or relative value, is replaced by #.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return url;
            }

            return "#";
        }

        private void SetBoardTopic()
        {
            this.BoardTopic = null;
            var value = (string)Settings[Globals.BOARD_SETTINGS_KEY];
            int boardId = -1;
            try
            {
                // A missing setting converts to 0, and non-numeric text throws and falls back to
                // -1. If no board has the resulting id, BoardTopic stays null.
                boardId = Convert.ToInt32(value);
            }
            catch
            {
                boardId = -1;
            }

            foreach (var board in this.pinController.Boards)
            {
                if (board.TermId == boardId)
                {
                    this.BoardTopic = board;
                    break;
                }
            }
        }

        private void DisplayNotConfiguredMessage()
        {
            // The placeholder term only fills BoardTopic; Page_Load returns right after this call.
            this.BoardTopic = new Term()
            {
                Name = "Not Configured",
                Description = "Configure the Board Topic for this module in Settings"
            };
        }
    }
}

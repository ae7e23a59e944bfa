/*
 * Lets a signed-in user add a pin. The entered page address is loaded, its img sources are turned
 * into absolute addresses and shown as clickable thumbnails, and clicking a thumbnail copies its
 * address into the image box through client script. Saving passes the page address, image address
 * and description to PinController.AddPin, then redirects to the user's own pins.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;
    using System.Linq;
    using System.Text;
    using HtmlAgilityPack;
    using DotNetNuke.Common;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Services.Exceptions;

    public partial class AddPin : PortalModuleBase
    {
        private PinController pinController = new PinController();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Ensures the portal's board vocabulary and its default board exist before the control
            // is used.
            this.pinController.Initialize(this.PortalId);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every load, postbacks included, so the button events raised
            // after Page_Load reach them.
            this.cmdUpdate.Click += new EventHandler(cmdUpdate_Click);
            this.FetchImages.Click += new EventHandler(FetchImages_Click);
        }

        private void FetchImages_Click(object sender, EventArgs e)
        {
            var url = this.Url.Text;
            var web = new HtmlWeb();

            Uri uri;
            HtmlDocument doc;
            try
            {
                uri = new Uri(url);
                // Only http and https are fetched. Any other scheme, like a malformed address,
                // goes to the catch below, which reports it through DNN and leaves the image list
                // as it was.
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    throw new UriFormatException("Only http and https addresses can be fetched.");
                }

                doc = web.Load(url);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
                return;
            }

            var images = from image in doc.DocumentNode.Descendants("img")
                         where (!String.IsNullOrEmpty(image.GetAttributeValue("src", null)))
                         select image.Attributes["src"].Value;
	  
            if (images != null)
			{
                var sb = new StringBuilder("<table><tr>");
			    foreach (var imageSrc in images)
			    {
                    var imageUrl = imageSrc;
                    // A src starting with / is resolved against the page's scheme and host, which
                    // also covers protocol-relative //host/path sources. One starting with http is
                    // kept as is. Anything else is appended to the page's directory, so x.png on a
                    // page at /a/b.html becomes /a/x.png on the same host.
                    if (imageUrl.StartsWith("/"))
                    {
                        imageUrl = new Uri(uri, imageSrc).AbsoluteUri;
                    }
                    else if(imageUrl.StartsWith("http"))
                    {
                        imageUrl = imageSrc;
                    }
                    else
                    {
                        var urlBase = new Uri(uri, ".").AbsoluteUri;
                        imageUrl = urlBase + imageSrc;
                    }

                    sb.Append("<td valign='top' style='padding:5px;width:200px;overflow:hidden;'><img class=\"fetched-image\" src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(imageUrl) + "\" style=\"cursor:pointer;\" /></td>");
			    }

                sb.Append("</tr></table>");
                sb.Append("<script>$(document).ready(function() { ");
                // Uses jQuery and the ImageUrl box's ClientID to copy a clicked thumbnail's src
                // into that box.
                sb.Append("  $('.fetched-image').click(function() { var url=$(this).attr('src');$('#" + this.ImageUrl.ClientID + "').val(url);}); ");
                sb.Append("});</script>");

                this.ImageList.Text = sb.ToString();
			}
        }

        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            // AddPin stores nothing when the page or image address is empty, but the redirect to
            // the my-pins view still happens.
            this.pinController.AddPin(this.Url.Text, this.ImageUrl.Text, this.Description.Text, this.ModuleId, this.UserId);
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "pins=my"), true);
        }
    }
}

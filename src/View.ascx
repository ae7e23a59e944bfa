<%@ Control Language="C#" AutoEventWireup="true" Inherits="ZaldaVia.PinDNN.Board.View" %>
<h2><%: this.BoardTopic.Name %></h2>
<p><%: this.BoardTopic.Description %></p>
<p>
    <asp:HyperLink ID="FollowingPins" runat="server" Text="Following" />
    <asp:HyperLink ID="MyPins" runat="server" Text="My Pins" />
    <asp:HyperLink ID="RecentPins" runat="server" Text="Recent Pins" />
    <asp:HyperLink ID="AddPin" runat="server" Text="Add Pin" />
</p>
<asp:Literal ID="PinImages" runat="server" />

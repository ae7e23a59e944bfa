<%@ Control Language="C#" AutoEventWireup="true" Inherits="ZaldaVia.PinDNN.Board.AddPin" %>
<%@ Register TagPrefix="dnn" TagName="Label" Src="~/controls/LabelControl.ascx" %>
<div id="validationPanel" runat="server">
    <asp:Label ID="lblMessage" runat="server" />
    <asp:DataList ID="lstResults" runat="server" />
</div>
<div>
    <dnn:Label ID="plUrl" runat="server" Text="Url" />
    <asp:TextBox ID="Url" runat="server" />
    <asp:LinkButton ID="FetchImages" runat="server" Text="Fetch Images" />
    <asp:RequiredFieldValidator ID="valUrl" runat="server" ControlToValidate="Url" ErrorMessage="Url is required" />
</div>
<div>
    <dnn:Label ID="plImageList" runat="server" Text="Images" />
    <asp:Literal ID="ImageList" runat="server" />
</div>
<div>
    <dnn:Label ID="plImageUrl" runat="server" Text="Image Url" />
    <asp:TextBox ID="ImageUrl" runat="server" />
</div>
<div>
    <dnn:Label ID="plDescription" runat="server" Text="Description" />
    <asp:TextBox ID="Description" runat="server" TextMode="MultiLine" />
</div>
<asp:LinkButton ID="cmdUpdate" runat="server" Text="Update" />
<asp:LinkButton ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="false" OnClientClick="location.href = location.pathname; return false;" />

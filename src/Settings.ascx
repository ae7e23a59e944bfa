<%@ Control Language="C#" AutoEventWireup="true" Inherits="ZaldaVia.PinDNN.Board.Settings" %>
<label>Board <asp:DropDownList ID="BoardList" runat="server" /></label>

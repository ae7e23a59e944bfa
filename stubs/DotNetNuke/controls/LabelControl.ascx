<%@ Control Language="C#" Inherits="DotNetNuke.UI.UserControls.LabelControl" %>
<%-- Stand-in for DNN's label control. --%>
<label><%: this.Text %></label>

<%@ Page Language="C#" CodeBehind="_Default.aspx.cs" Inherits="Dot2Silverlight.Web._Default" %>
<html><body><form id="form1" runat="server"></form></body></html>

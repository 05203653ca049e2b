<%@ Page Language="C#" Inherits="study._Default" %>
<html><body><form id="form1" runat="server"></form></body></html>

<%@ Page Language="C#" Inherits="study.Install.Logout" %>
<html><body><form id="form1" runat="server"></form></body></html>

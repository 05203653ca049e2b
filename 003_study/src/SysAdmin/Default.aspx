<%@ Page Language="C#" Inherits="studyWeb.SysAdmin.Default" %>
<html><body><form id="form1" runat="server"></form></body></html>

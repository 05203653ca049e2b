<%@ Page Language="C#" Inherits="study.Client.top" %>
<%@ Register Src="~/Control/head.ascx" TagName="head" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
    <img id="bgTitle_Img" runat="server" src="../images/banner_title.jpg" alt="" />
    欢迎您，<span id="bgShowNames" runat="server"></span>
    <uc1:head ID="Head1" runat="server" />
    <a href="../Install/Logout.aspx" target="_top">退出</a>
</body>
</html>

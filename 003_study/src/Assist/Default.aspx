<%@ Page Language="C#" Inherits="study.Assist.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的老师</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server"></h3>
        <div><span id="bgTab" runat="server"></span></div>
        <div><%= strText %></div>
        <div style="clear:both"><uc1:Page ID="pages" runat="server" /></div>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

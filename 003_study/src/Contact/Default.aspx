<%@ Page Language="C#" Inherits="study.Contact.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通讯录</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'Default.aspx'; }
        };
        function openView(cId) { window.open('cView.aspx?v=1&cId=' + cId, 'cView', 'width=360,height=360'); }
        function del(cId) { if (confirm('确定删除此联系人吗？')) location = 'Default.aspx?d=1&cId=' + cId; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="cAddContact.aspx">增加联系人</a> ┊ <a href="cType.aspx">分组管理</a> ┊
            姓名：<asp:TextBox ID="bgScerh" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
        <table><tr><%= strHead %></tr></table>
        <table width="100%"><%= strText %></table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

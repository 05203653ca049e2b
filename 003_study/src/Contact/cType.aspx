<%@ Page Language="C#" Inherits="study.Contact.cType" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>通讯录分组</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cType.aspx'; }
        };
        function setUpdates(j, ctId) {
            var name = document.getElementById(j).value;
            if (name == '') { alert('分组名称不能为空'); return; }
            location = 'cType.aspx?type=1&strName=' + encodeURIComponent(name) + '&strId=' + ctId;
        }
        function setDelete(i, ctId) {
            if (confirm('删除分组将同时删除组内的联系人，确定吗？')) location = 'cType.aspx?type=2&strId=' + ctId;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Default.aspx">通讯录</a> ┊ <b>分组管理</b></p>
        <% if (Request.QueryString["n"] != null) { %><p style="color:red">请先增加联系人分组</p><% } %>
        <table><%= strText %></table>
        <p>新分组：<asp:TextBox ID="strType" runat="server" MaxLength="8" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="strType" ErrorMessage="分组名称不能为空" Display="Dynamic" />
            <asp:Button ID="Button1" runat="server" Text="增加" OnClick="Button1_Click" />
            <asp:Label ID="Label1" runat="server" ForeColor="Red" /></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

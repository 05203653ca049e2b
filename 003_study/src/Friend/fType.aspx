<%@ Page Language="C#" Inherits="study.Friend.fType" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友分组</title>
    <script type="text/javascript">
        function setUpdates(j, ftId) {
            var name = document.getElementById(j).value;
            if (name == '') { alert('分组名称不能为空'); return; }
            location = 'fType.aspx?type=1&strName=' + encodeURIComponent(name) + '&strId=' + ftId;
        }
        function setDelete(i, ftId) {
            if (confirm('删除分组后，组内好友将移到公共分组，确定吗？')) location = 'fType.aspx?type=2&strId=' + ftId;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Default.aspx">我的好友</a> ┊ <b>好友分组</b></p>
        <table><%= strText %></table>
        <p>新分组：<asp:TextBox ID="strType" runat="server" MaxLength="8" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="strType" ErrorMessage="*" Display="Dynamic" />
            <asp:Button ID="Button1" runat="server" Text="增加" OnClick="Button1_Click" />
            <asp:Label ID="Label1" runat="server" ForeColor="Red" /></p>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Friend.Seek" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>查找好友</title>
    <script type="text/javascript">
        // name comes URL-encoded
        function addFellow(uId, name) { location = 'fAddFellow.aspx?uId=' + uId + '&uName=' + name; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>姓名：<input type="text" id="bgName" runat="server" /> 账号：<input type="text" id="bgAccount" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="查找" OnClick="Button2_Click" /></p>
        <%= strText %>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

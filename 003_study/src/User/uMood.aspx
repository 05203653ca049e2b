<%@ Page Language="C#" Inherits="study.User.uMood" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的心情</title>
    <script type="text/javascript">
        function showPass() { document.getElementById('pass').style.display = ''; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>我的心情</h3>
        <p><input type="text" id="bgMode" runat="server" maxlength="100" size="50" />
            <asp:Button ID="bgSubmit" runat="server" Text="发布" OnClick="bgSubmit_Click" /></p>
        <p id="pass" style="display:none;color:green">心情已更新。<a href="uMain.aspx">查看我的资料</a></p>
    </form>
</body>
</html>

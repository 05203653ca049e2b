<%@ Page Language="C#" Inherits="study.Friend.fProperty" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友分组</title>
    <script type="text/javascript">
        function showPass() { alert('修改成功'); location = 'Default.aspx'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>好友：<asp:Label ID="bgMsg" runat="server" /></p>
        <p>分组：<asp:DropDownList ID="bgType" runat="server" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="确定" OnClick="bgSubmit_Click" /></p>
    </form>
</body>
</html>

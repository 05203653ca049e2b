<%@ Page Language="C#" Inherits="study.Message.setFellow" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友请求</title>
    <script type="text/javascript">
        function showPass() { alert('操作成功'); location = 'mFellowView.aspx'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="msg" runat="server"></div>
        <p><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
            <input type="button" value="取消" onclick="location = 'mFellowView.aspx'" /></p>
    </form>
</body>
</html>

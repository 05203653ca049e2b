<%@ Page Language="C#" Inherits="study.Require.addRequire" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培训需求</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">培训需求</h3>
        <span id="showMeg" runat="server" style="color:red"></span>
        <p>需求名称：<input type="text" id="bgCName" runat="server" maxlength="50" /></p>
        <p>需求内容：<br /><textarea id="bgContext" runat="server" rows="8" cols="60"></textarea></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="增加" OnClick="bgSubmit_Click" /> <a href="manRequire.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'manRequire.aspx'; }
    </script>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Department.addSection" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>部门</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">部门设置</h3>
        <p>部门名称：<input type="text" id="bgCName" runat="server" maxlength="50" />
            <asp:Button ID="bgSubmit" runat="server" Text="增加" OnClick="bgSubmit_Click" />
            <a href="manSection.aspx">返回部门列表</a></p>
        <p id="showMeg" runat="server" style="color:red"></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') document.getElementById('showMeg').innerHTML = msg;
    </script>
</body>
</html>

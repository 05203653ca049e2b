<%@ Page Language="C#" Inherits="study.Answer.addAnswer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加答疑室</title>
    <script type="text/javascript">
        function check() {
            if (document.getElementById('bgCName').value.replace(/\s/g, '') == '') { alert('请输入答疑室名称'); return false; }
            return true;
        }
        window.onload = function () { var m = document.getElementById('bgMsgs').value; if (m != '') alert(m); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">添加答疑室</h3>
        <span id="showMeg" runat="server"></span>
        <p>答疑室名称：<input type="text" id="bgCName" runat="server" size="40" /></p>
        <p>开始日期：<input type="text" id="bgStart" runat="server" placeholder="yyyy-MM-dd" /></p>
        <p>结束日期：<input type="text" id="bgEnd" runat="server" placeholder="yyyy-MM-dd" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="添加" OnClick="bgSubmit_Click" OnClientClick="return check();" /> <a href="manAnswer.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Message.mView" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>查看消息</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'mView.aspx' + document.getElementById('bgCId').value; }
        };
        function addEm(n) { document.getElementById('bgComments').value += '[em:' + n + ':]'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <%= strHead %>
        <div id="bgTitle" runat="server"></div>
        <%= strText %>
        <div><b>回复</b></div>
        <%= strTextComments %>
        <p><asp:TextBox ID="bgComments" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="bgComments" ErrorMessage="请输入回复内容" Display="Dynamic" /></p>
        <p>表情：<a href="###" onclick="addEm(1)">[em:1:]</a> <a href="###" onclick="addEm(2)">[em:2:]</a> <a href="###" onclick="addEm(3)">[em:3:]</a></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="回复" OnClick="bgSubmit_Click" /></p>
        <input type="hidden" id="bgCId" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

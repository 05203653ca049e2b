<%@ Page Language="C#" Inherits="study.Course.cComment" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>学习交流</title>
    <script type="text/javascript">
        function addEm(n) { document.getElementById('bgComments').value += '[em:' + n + ':]'; }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cComment.aspx?cId=' + document.getElementById('bgCId').value; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p id="rihtTitle" runat="server"></p>
        <h3 id="bgCName" runat="server"></h3>
        <p>老师：<span id="bgTech" runat="server"></span></p>
        <p id="bgContent" runat="server"></p>
        <%= strText %>
        <p><a name="6"></a>表情：<% for (int i = 1; i <= 8; i++) { %><img src="../images/expression/<%= i %>.gif" alt="[em:<%= i %>:]" style="cursor: pointer" onclick="addEm(<%= i %>)" /> <% } %></p>
        <p><asp:TextBox ID="bgComments" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="发表" OnClick="bgSubmit_Click" /></p>
        <input type="hidden" id="bgCId" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

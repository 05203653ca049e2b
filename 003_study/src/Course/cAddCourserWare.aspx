<%@ Page Language="C#" Inherits="study.Course.cAddCourserWare" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>增加课件</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cWList.aspx?cId=<%= studyBLL.command.util.toInt(Request.QueryString["cId"]) %>'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server">增加课件</h3>
        <p>课件名称：<input type="text" id="bgCName" runat="server" /></p>
        <p>开始日期：<input type="text" id="bgStart" runat="server" /> 结束日期：<input type="text" id="bgEnd" runat="server" /></p>
        <p>课件：<input type="text" id="bgUrl" runat="server" />
            <span id="bgSelectWare" runat="server"><a href="###" onclick="window.open('cSelect.aspx', 'ware', 'width=600,height=400')">选择课件</a></span></p>
        <div id="bgButtons" runat="server"><asp:Button ID="bgSubmit" runat="server" Text="增加" OnClick="bgSubmit_Click" /></div>
        <p id="showMsg" runat="server" style="color: red"></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

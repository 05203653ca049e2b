<%@ Page Language="C#" Inherits="study.Course.cWList" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>学习课件</title>
    <script type="text/javascript" src="/stubs/startconf.js"></script>
    <script type="text/javascript">
        function sendTab(url) { location = url; }
        function OpenWindWare(url) { window.open(url, 'ware'); }
        function OpenDownWare(url) { location = url; }
        function deleteCourseWare(cwId, cId) {
            if (confirm('确定删除此课件吗？')) location = 'cWList.aspx?cwId=' + cwId + '&cId=' + cId;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cWList.aspx?cId=' + document.getElementById('bgCId').value; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p id="rihtTitle" runat="server"></p>
        <h3 id="bgCName" runat="server"></h3>
        <p>老师：<span id="bgTech" runat="server"></span></p>
        <p id="bgContent" runat="server"></p>
        <div id="bgButtons" runat="server"></div>
        <table style="width: 100%">
            <tr><th>序号</th><th>课件名称</th><th>开始日期</th><th>结束日期</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgCId" runat="server" />
    </form>
</body>
</html>

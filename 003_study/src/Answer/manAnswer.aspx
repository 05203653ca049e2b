<%@ Page Language="C#" Inherits="study.Answer.manAnswer" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>答疑室管理</title>
    <script type="text/javascript">
        function deleAnswer(id) { if (confirm('确定删除该答疑室吗？')) location = 'manAnswer.aspx?aId=' + id; }
        window.onload = function () { var m = document.getElementById('bgMsgs').value; if (m != '') alert(m); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">答疑室管理</h3>
        <span id="imageShow" runat="server"></span>
        <p>答疑室名称：<input type="text" id="bgScan" runat="server" /> <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <a href="addAnswer.aspx">添加答疑室</a></p>
        <table style="width:100%">
            <tr><th>序号</th><th>答疑室</th><th>开始日期</th><th>结束日期</th><th>创建人</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

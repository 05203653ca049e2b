<%@ Page Language="C#" Inherits="study.Course.cCourseManger" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课程管理</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cCourseManger.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">课程管理</h3>
        <p>课程名称：<input type="text" id="bgText" runat="server" />
            <select id="bgType" runat="server">
                <option value="0">全部类型</option>
                <option value="1">课件点播</option>
                <option value="2">实时课堂</option>
            </select>
            <input type="button" id="bgSelect" runat="server" value="查找" onserverclick="bgSelect_ServerClick" />
            <a href="cAddCourse.aspx">添加课程</a></p>
        <table style="width: 100%">
            <tr><th>序号</th><th>课程名称</th><th>类型</th><th>老师</th><th>开始日期</th><th>结束日期</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Course.cList" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的课程</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="imageShow" runat="server"><h3 id="titles" runat="server">课件点播</h3></div>
        <p>课程名称：<input type="text" id="bgText" runat="server" />
            <input type="button" id="Button1" runat="server" value="查找" onserverclick="Button1_ServerClick" /></p>
        <table style="width: 100%">
            <tr><th>序号</th><th>课程名称</th><th>老师</th><th>开始日期</th><th>结束日期</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
    </form>
</body>
</html>

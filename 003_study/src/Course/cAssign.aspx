<%@ Page Language="C#" Inherits="study.Course.cAssign" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课程分配</title>
    <script type="text/javascript">
        function collect() {
            var ids = [], names = [], b = document.getElementsByName('bgCheck');
            for (var i = 0; i < b.length; i++) if (b[i].checked) { ids.push(b[i].value); names.push(b[i].nextSibling.nodeValue); }
            document.getElementById('txt_userids').value = ids.join(',');
            document.getElementById('bgFriend').value = names.join(',');
        }
        function deleAssign(aId, cId) {
            if (confirm('确定删除此学员的课程吗？')) location = 'cAssign.aspx?caId=' + aId + '&ccId=' + cId;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cAssign.aspx?cId=' + document.getElementById('bgCIds').value; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="showMeg" runat="server">
            <p>课程：<span id="bgCourseInfo" runat="server"></span> 老师：<span id="bgTeach" runat="server"></span>
                结束日期：<span id="bgEndDate" runat="server"></span> 已分配：<span id="bgCount" runat="server"></span>人</p>
            <input type="hidden" id="bgCourseName" runat="server" />
        </div>
        <p>查找：<input type="text" id="bgName" runat="server" />
            <select id="bgType" runat="server">
                <option value="1">按学生姓名</option>
                <option value="2">按部门</option>
                <option value="3">按教师姓名</option>
            </select>
            <input type="submit" id="Button1" runat="server" value="查找" onserverclick="Button1_ServerClick" /></p>
        <div><%= strText %><div style="clear: both"></div></div>
        <input type="hidden" id="txt_userids" runat="server" />
        <input type="hidden" id="bgFriend" runat="server" />
        <p><input type="button" id="bgSubmit" runat="server" value="分配课程" onclick="collect();" onserverclick="bgSubmit_Click" /></p>
        <h4>已分配的学员</h4>
        <div id="bgAssignList" runat="server"></div>
        <div style="clear: both"></div>
        <table style="width: 100%">
            <tr><th>序号</th><th>用户名</th><th>姓名</th><th>性别</th><th>操作</th></tr>
            <%= strList %>
        </table>
        <uc1:Page ID="Page1" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgCIds" runat="server" />
    </form>
</body>
</html>

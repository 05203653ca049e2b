<%@ Page Language="C#" Inherits="study.studyRecord.viewRecord" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学习记录</title>
    <script type="text/javascript">
        function deleStudyRecode(id, u) { if (confirm('确定删除该记录吗？')) location = 'viewRecord.aspx?srId=' + id + '&useId=' + u; }
        function deleStudyRecode_no() { alert('只有管理员才能删除记录'); }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value, u = document.getElementById('bgVSid').value;
            if (m != '') alert(m);
            if (u != '') location = 'viewRecord.aspx?t=1&u=' + u;
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">学习记录</h3>
        <span id="imageShow" runat="server"></span>
        <p>课程名称：<input type="text" id="bgText_Scan" runat="server" /> <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" /></p>
        <table style="width:100%">
            <tr><th>序号</th><th>课程</th><th>次数</th><th>最近时间</th><th>学员</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgVSid" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Course.cAddCourse" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加课程</title>
    <script type="text/javascript">
        function pickTeacher(box) {
            var r = box.getElementsByTagName('input');
            for (var i = 0; i < r.length; i++) if (r[i].checked) {
                document.getElementById('txt_userids').value = r[i].value;
                document.getElementById('bgFriend').value = r[i].nextSibling.nodeValue;
            }
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cCourseManger.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="showMeg" runat="server"><h3 id="titles" runat="server">添加课程</h3></div>
        <div id="bgDiv" runat="server">
            <p>课程名称：<input type="text" id="bgCName" runat="server" /></p>
            <p>授课老师：<input type="text" id="bgFriend" runat="server" readonly="readonly" />
                <input type="hidden" id="txt_userids" runat="server" /></p>
            <div id="bgTeachers" runat="server" visible="false" onclick="pickTeacher(this)"><%= strTeachar %><div style="clear: both"></div></div>
            <p>课程类型：<select id="bgType" runat="server">
                <option value="1">课件点播</option>
                <option value="2">实时课堂</option>
            </select></p>
            <p>开始日期：<input type="text" id="bgStart" runat="server" /> 结束日期：<input type="text" id="bgEnd" runat="server" /></p>
            <p>课程介绍：<br /><asp:TextBox ID="bgComment" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
            <p><asp:Button ID="bgSubmit" runat="server" Text="添加" OnClick="bgSubmit_Click" /></p>
        </div>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

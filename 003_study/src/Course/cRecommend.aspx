<%@ Page Language="C#" Inherits="study.Course.cRecommend" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>推荐管理</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cRecommend.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">推荐管理</h3>
        <table style="width: 100%">
            <tr><th>序号</th><th>课程名称</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

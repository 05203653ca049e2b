<%@ Page Language="C#" Inherits="study.Course.cApplyEndo" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课程申请审批</title>
    <script type="text/javascript">
        function go(k, cId, cName, uId, uName, aId) {
            location = 'cApplyEndo.aspx?' + k + '=1&cId=' + cId + '&cName=' + cName + '&uId=' + uId + '&uName=' + uName + '&aId=' + aId;
        }
        function applyPass(cId, cName, uId, uName, aId) { go('p', cId, cName, uId, uName, aId); }
        function applyNo(cId, cName, uId, uName, aId) { if (confirm('确定回绝此申请吗？')) go('n', cId, cName, uId, uName, aId); }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'cApplyEndo.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">课程申请审批</h3>
        <table style="width: 100%">
            <tr><th>序号</th><th>课程</th><th>申请人</th><th>申请日期</th><th>申请说明</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Department.manSection" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>部门管理</title>
    <script type="text/javascript">
        function deleSection_ById(id) {
            if (confirm('确定删除该部门吗？')) location = 'manSection.aspx?sId=' + id;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">部门管理</h3>
        <span id="imageShow" runat="server"></span>
        <p>部门名称：<input type="text" id="bgScan" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <a href="addSection.aspx">添加部门</a></p>
        <table>
            <tr><th>序号</th><th>部门名称</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        if (document.getElementById('bgMsgs').value != '') alert(document.getElementById('bgMsgs').value);
    </script>
</body>
</html>

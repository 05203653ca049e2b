<%@ Page Language="C#" Inherits="study.SysAdmin.aCompany_management" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公司管理</title>
    <style type="text/css">dl { overflow: hidden; } dd { float: left; margin: 0; }</style>
    <script type="text/javascript">
        function deleteCompany(id) {
            if (confirm('确定删除该企业吗？')) location = 'aCompany_management.aspx?cId=' + id;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'aCompany_management.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>公司管理</h3>
        <dl>
            <dd style="width:7.2%;">序号</dd><dd style="width:17.9%;">公司名称</dd><dd style="width:12%;">联系人</dd>
            <dd style="width:15%;">邮箱</dd><dd style="width:15%;">注册日期</dd><dd style="width:10%;">管理员</dd>
            <dd style="width:10%;">菜单</dd><dd style="width:12%;">操作</dd>
            <%= builder %>
        </dl>
        <uc1:Page ID="showdata" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.SysAdmin.aManagers" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业管理员</title>
    <style type="text/css">dl { overflow: hidden; } dd { float: left; margin: 0; }</style>
    <script type="text/javascript">
        function onLocation(cId) {
            location = 'aRegis_companyAdmin.aspx?cid=' + cId;
        }
        function deleteAdmin(uId, cId) {
            if (confirm('确定删除该管理员吗？')) location = 'aManagers.aspx?uId=' + uId + '&cId=' + cId;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'aManagers.aspx?cId=' + document.getElementById('bgCId').value; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>企业管理员</h3>
        <div id="bgButoons" runat="server"></div>
        <dl>
            <dd style="width:7.2%;">序号</dd><dd style="width:23%;">用户名</dd><dd style="width:10%;">密码</dd>
            <dd style="width:17%;">真实姓名</dd><dd style="width:8%;">性别</dd><dd style="width:12%;">注册日期</dd>
            <dd style="width:21.9%;">操作</dd>
            <%= strText %>
        </dl>
        <uc1:Page ID="showdata" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgCId" runat="server" />
    </form>
</body>
</html>

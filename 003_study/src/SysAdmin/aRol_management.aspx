<%@ Page Language="C#" Inherits="study.SysAdmin.aRol_management" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>角色管理</title>
    <style type="text/css">dl { overflow: hidden; } dd { float: left; margin: 0; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <h3>角色管理</h3>
        <dl>
            <dd style="width:7.2%;">序号</dd><dd style="width:25%;">角色</dd><dd style="width:25%;"></dd><dd style="width:41.9%;">操作</dd>
            <%= builder %>
        </dl>
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.SysAdmin.aSysRegis" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统注册</title></head>
<body>
    <form id="form1" runat="server">
        <h3>系统注册</h3>
    </form>
</body>
</html>

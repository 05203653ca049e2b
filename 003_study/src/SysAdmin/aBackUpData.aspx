<%@ Page Language="C#" Inherits="study.SysAdmin.aBackUpData" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>数据备份</title></head>
<body>
    <form id="form1" runat="server">
        <h3>数据备份</h3>
    </form>
</body>
</html>

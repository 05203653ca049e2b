<%@ Page Language="C#" Inherits="study.Admin.menuLeft" %>
<%@ Register Src="~/Control/sysMenuLeft.ascx" TagName="sysMenuLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
    <form id="form1" runat="server">
        <uc1:sysMenuLeft ID="SysMenuLeft1" runat="server" />
    </form>
</body>
</html>

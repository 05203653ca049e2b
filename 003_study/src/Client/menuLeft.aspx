<%@ Page Language="C#" Inherits="study.Client.menuLeft" %>
<%@ Register Src="~/Control/menuLeft.ascx" TagName="menuLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
    <form id="form1" runat="server">
        <uc1:menuLeft ID="MenuLeft1" runat="server" />
    </form>
</body>
</html>

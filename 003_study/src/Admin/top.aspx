<%@ Page Language="C#" Inherits="study.Admin.top" %>
<%@ Register Src="~/Control/adminHead.ascx" TagName="Head" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
    运营商：<span id="bgShowNames" runat="server"></span>
    <uc1:Head ID="Head1" runat="server" />
</body>
</html>

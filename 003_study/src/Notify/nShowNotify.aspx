<%@ Page Language="C#" Inherits="study.Notify.nShowNotify" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>查看通告</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server"></h3>
        <div id="bgAssist" runat="server"></div>
        <div id="bgContent" runat="server"></div>
        <p><a href="nNotifyMana.aspx">返回</a></p>
    </form>
</body>
</html>

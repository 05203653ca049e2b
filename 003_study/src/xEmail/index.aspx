<%@ Page Language="C#" Inherits="study.xEmail.Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>电子邮件</title></head>
<body>
    <form id="form1" runat="server">
        <h3>电子邮件</h3>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

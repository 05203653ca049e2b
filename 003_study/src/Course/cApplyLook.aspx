<%@ Page Language="C#" Inherits="study.Course.cApplyLook" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课程介绍</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>课程介绍</h3>
        <div id="showCom" runat="server"></div>
    </form>
</body>
</html>

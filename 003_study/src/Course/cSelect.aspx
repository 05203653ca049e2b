<%@ Page Language="C#" Inherits="study.Course.cSelect" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择课件</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>双击课件即可选中。</p>
        <iframe src="wareList.aspx" style="width: 100%; height: 320px; border: 0"></iframe>
    </form>
</body>
</html>

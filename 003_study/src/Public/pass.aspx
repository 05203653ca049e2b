<%@ Page Language="C#" Inherits="study.Public.pass" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>操作成功</title><link href="<%= systemCsss %>" rel="stylesheet" type="text/css" /></head>
<body>
    <form id="form1" runat="server">
        <p>操作成功，正在返回……</p>
        <input type="hidden" id="bgUrl" runat="server" />
    </form>
    <script type="text/javascript">
        var url = document.getElementById('bgUrl').value;
        if (url != '') setTimeout(function () { location = url; }, 1500);
    </script>
</body>
</html>

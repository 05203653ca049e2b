<%@ Page Language="C#" Inherits="study.Contact.cView" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>联系人信息</title></head>
<body>
    <form id="form1" runat="server">
        <ul><%= strText %></ul>
    </form>
</body>
</html>

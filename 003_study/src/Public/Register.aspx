<%@ Page Language="C#" Inherits="study.Public.Register" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统注册</title></head>
<body>
    <form id="form1" runat="server">
        <h2>系统尚未注册</h2>
        <p>本机机器码：<input type="text" id="Text1" runat="server" readonly="readonly" size="40" /></p>
        <p>请把机器码交给供应商，取得注册码文件后导入：</p>
        <p><asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="导入注册码" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>

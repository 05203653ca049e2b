<%@ Page Language="C#" Inherits="study.Share.sDown" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下载资料</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">下载资料</h3>
        <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="点击下载" OnClick="ImageButton1_Click" /> 点击下载
            <a href="Default.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

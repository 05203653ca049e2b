<%@ Page Language="C#" Inherits="study.Contact.cAddContact" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>联系人</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'Default.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">联系人</h3>
        <p>姓　名：<input type="text" id="bgName" runat="server" /></p>
        <p>别　名：<input type="text" id="bgRelName" runat="server" /></p>
        <p>类　别：<asp:DropDownList ID="bgType" runat="server" /></p>
        <p>手　机：<input type="text" id="bgMobile" runat="server" /></p>
        <p>座　机：<input type="text" id="bgPhone" runat="server" /></p>
        <p>传　真：<input type="text" id="bgFaci" runat="server" /></p>
        <p>Q　 Q：<input type="text" id="bgQQ" runat="server" /></p>
        <p>邮　箱：<input type="text" id="bgEmail" runat="server" /></p>
        <p>住　址：<input type="text" id="bgAddress" runat="server" /></p>
        <p>备　注：<asp:TextBox ID="bgComent" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="增加" OnClick="bgSubmit_Click" /> <a href="Default.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

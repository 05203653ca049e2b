<%@ Page Language="C#" Inherits="study.Friend.fAddFellow" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>加为好友</title>
    <script type="text/javascript">
        function breset() { alert('好友请求已发送，请等待对方确认'); location = 'Seek.aspx'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>加 <asp:Label ID="bgMsg" runat="server" /> 为好友</p>
        <p>附加信息：<asp:TextBox ID="bgCont" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="发送请求" OnClick="bgSubmit_Click" /></p>
    </form>
</body>
</html>

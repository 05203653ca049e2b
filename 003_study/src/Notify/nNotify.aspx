<%@ Page Language="C#" Inherits="study.Notify.nNotify" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通告</title></head>
<body>
    <form id="form1" runat="server">
        <div id="bgNotify" runat="server"><h3 id="bgTitle" runat="server">发布通告</h3></div>
        <p>标题：<asp:TextBox ID="nTitle" runat="server" MaxLength="100" Width="400px" /></p>
        <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
        <p><asp:Button ID="submit" runat="server" Text="增加" OnClick="submit_Click" />
            <a href="nNotifyMana.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'nNotifyMana.aspx'; }
    </script>
</body>
</html>

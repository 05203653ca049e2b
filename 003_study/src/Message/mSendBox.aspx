<%@ Page Language="C#" Inherits="study.Message.mSedBox" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发件箱</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'mSendBox.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Default.aspx">收件箱</a> ┊ <b>发件箱</b> ┊ <a href="mWriter.aspx">写消息</a></p>
        <%= strText %>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Message.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>收件箱</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'Default.aspx'; }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><b>收件箱</b> ┊ <a href="mSendBox.aspx">发件箱</a> ┊ <a href="mWriter.aspx">写消息</a> ┊ <a href="mFellowView.aspx">好友请求</a></p>
        <%= strText %>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

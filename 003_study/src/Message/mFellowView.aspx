<%@ Page Language="C#" Inherits="study.Message.mFellowView" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好友请求</title>
    <script type="text/javascript">
        // type 1 accepts, 2 refuses; uName comes URL-encoded
        function setFellow(uName, uId, type, iId) {
            location = 'setFellow.aspx?uName=' + uName + '&uId=' + uId + '&type=' + type + '&iid=' + iId;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Default.aspx">收件箱</a> ┊ <b>好友请求</b></p>
        <%= strText %>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

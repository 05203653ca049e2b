<%@ Page Language="C#" Inherits="study.Friend.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的好友</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'Default.aspx'; }
        };
        function uptateFellow(fId, name, ftId) {
            location = 'fProperty.aspx?fId=' + fId + '&tid=' + ftId + '&uname=' + encodeURIComponent(name);
        }
        function deleteByFellow(fId) {
            if (confirm('确定从好友列表中删除此好友吗？')) location = 'Default.aspx?fId=' + fId;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Seek.aspx">查找好友</a> ┊ <a href="fType.aspx">好友分组</a></p>
        <table><tr><%= strHead %></tr></table>
        <div><%= strText %></div>
        <div style="clear: both"><uc1:Page ID="pages" runat="server" /></div>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.keep.Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网络收藏</title>
    <script type="text/javascript">
        function kind() { var t = /ktId=(\d+)/.exec(location.search); return t ? '&ktId=' + t[1] : ''; }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'Default.aspx?' + kind().substring(1); }
        };
        function updatekeep(kId) { location = 'kAddWeb.aspx?kId=' + kId; }
        function deletekeep(kId) { if (confirm('确定删除此收藏吗？')) location = 'Default.aspx?kId=' + kId + kind(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p><%= strHead %><a href="kAddWeb.aspx">添加收藏</a></p>
        <table width="100%"><%= strText %></table>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

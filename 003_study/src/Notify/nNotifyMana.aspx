<%@ Page Language="C#" Inherits="study.Notify.nNotifyMana" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通知公告</title>
    <script type="text/javascript">
        function modifyRec(id) { location = 'nNotify.aspx?nid=' + id; }
        function deleteRec(id) {
            if (!confirm('确定要删除这条通告吗？')) return;
            var x = new XMLHttpRequest();
            x.open('GET', 'nNotifyMana.aspx?type=del&uId=' + id + '&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState != 4) return;
                if (x.responseText.indexOf('True') == 0) { alert('删除成功'); location = 'nNotifyMana.aspx'; }
                else alert('删除失败');
            };
            x.send(null);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>通知公告</h3>
        <div id="bgButtons" runat="server" visible="false"><a href="nNotify.aspx">发布通告</a></div>
        <table style="width:100%">
            <tr><th>序号</th><th>标题</th><th>发布人</th><th>发布时间</th><th>操作</th></tr>
            <%= builder %>
        </table>
        <uc1:Page ID="showdata" runat="server" />
    </form>
</body>
</html>

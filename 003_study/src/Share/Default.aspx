<%@ Page Language="C#" Inherits="study.Share.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>资料共享</title>
    <script type="text/javascript">
        // the upload window (sCreateShare.aspx), closed by new parent.dialog().reset()
        function dialog() {
            this.open = function (url) {
                this.reset();
                var f = document.createElement('iframe');
                f.id = 'dialogFrame'; f.src = url;
                f.style.cssText = 'position:absolute;left:60px;top:60px;width:480px;height:220px;background:#fff;border:1px solid #888';
                document.body.appendChild(f);
            };
            this.reset = function () {
                var f = document.getElementById('dialogFrame');
                if (f) { f.parentNode.removeChild(f); location = 'Default.aspx'; }
            };
        }
        function deleShare(sId) { if (confirm('确定要删除这个资料吗？')) location = 'Default.aspx?sId=' + sId; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">资料共享</h3>
        <div id="imageShow" runat="server">
            资料名称：<input type="text" id="bgText" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <input type="button" id="Button2" runat="server" value="上传资料" visible="false" onclick="new dialog().open('sCreateShare.aspx')" />
        </div>
        <table style="width:100%">
            <tr><th>序号</th><th>资料名称</th><th>大小</th><th>下载次数</th><th>上传时间</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'Default.aspx'; }
    </script>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Course.wareList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课件管理</title>
    <style type="text/css">.c { clear: both; } .on { outline: 2px solid #36c; }</style>
    <script type="text/javascript">
        var picked = null;
        function divClick(img, name) {
            if (picked) picked.className = '';
            picked = img; img.className = 'on';
            document.getElementById('FileToDelete').value = name;
        }
        function gotoFolder(img, name) {
            divClick(img, name);
            var o = top.opener, url = o ? o.document.getElementById('bgUrl') : null;
            if (url) { url.value = name; top.close(); }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>我的课件库</h3>
        <p>单击选中课件，双击在增加课件时选用它。课件的ZIP压缩包通过FTP上传到您的课件目录。</p>
        <%= strText %>
        <p><asp:Button ID="bgDelete" runat="server" Text="删除选中的课件" OnClick="bgDelete_Click" OnClientClick="return confirm('确定删除选中的课件吗？')" />
            <span id="bgMsg" runat="server" style="color: red"></span></p>
        <input type="hidden" id="FileToDelete" runat="server" />
        <input type="hidden" id="strUrl" runat="server" />
    </form>
</body>
</html>

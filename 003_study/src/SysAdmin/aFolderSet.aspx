<%@ Page Language="C#" Inherits="study.SysAdmin.aFolderSet" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>课件文件夹设定</title>
    <script type="text/javascript">
        function get(url) {
            var x = new XMLHttpRequest();
            x.open('GET', url + '&t=' + new Date().getTime(), false);
            x.send(null);
            return x.responseText;
        }
        function checkDir() {
            var rar = document.getElementById('fileRarPath').value, html = document.getElementById('serverPath').value;
            if (rar == '' || html == '') { alert('请输入文件夹'); return false; }
            var r = get('isCreateDir.aspx?type=createDir&fileRarPath=' + encodeURIComponent(rar) + '&fileDocPath=' + encodeURIComponent(html));
            if (r.indexOf('1|') == 0 && confirm('文件夹 ' + r.substring(2) + ' 不存在，是否创建？'))
                get('isCreateDir.aspx?type=create&rarPath=' + encodeURIComponent(rar) + '&docPath=' + encodeURIComponent(html));
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return checkDir();">
        <h3>课件文件夹设定</h3>
        <p>课件存放文件夹：<input type="text" id="fileRarPath" runat="server" size="40" /></p>
        <p>课件发布文件夹：<input type="text" id="serverPath" runat="server" size="40" /></p>
        <p><input type="submit" id="enter" runat="server" value="完成" onserverclick="enter_ServerClick" /></p>
    </form>
</body>
</html>

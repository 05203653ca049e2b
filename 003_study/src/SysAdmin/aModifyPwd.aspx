<%@ Page Language="C#" Inherits="study.SysAdmin.aModifyPwd" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改密码</title>
    <script type="text/javascript">
        function check() {
            var o = document.getElementById('oldPwd').value, n = document.getElementById('newPwd').value;
            if (o == '' || n == '') { alert('请输入密码'); return false; }
            if (n != document.getElementById('reNewPwd').value) { alert('两次输入的新密码不一致'); return false; }
            var x = new XMLHttpRequest();
            x.open('GET', 'aModifyPwd.aspx?type=modify&oldPwd=' + encodeURIComponent(o) + '&t=' + new Date().getTime(), false);
            x.send(null);
            if (x.responseText != '1') { alert('原密码不正确'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return check();">
        <h3>修改密码</h3>
        <p>原密码：<input type="password" id="oldPwd" runat="server" /></p>
        <p>新密码：<input type="password" id="newPwd" runat="server" /></p>
        <p>确认新密码：<input type="password" id="reNewPwd" runat="server" /></p>
        <p><input type="submit" id="cSubmit" runat="server" value="修改" onserverclick="cSubmit_ServerClick" /></p>
    </form>
</body>
</html>

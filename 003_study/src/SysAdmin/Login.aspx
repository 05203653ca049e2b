<%@ Page Language="C#" Inherits="studyWeb.SysAdmin.aLogin" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>运营商登录</title>
    <script type="text/javascript">
        function login() {
            var n = document.getElementById('name').value, p = document.getElementById('pwd').value;
            var b = document.getElementById('bgCheck').checked ? '2' : '1';
            var msg = document.getElementById('msg');
            if (n == '' || p == '') { msg.innerHTML = '请输入用户名和密码'; return; }
            var x = new XMLHttpRequest();
            x.open('GET', 'Login.aspx?login=1&n=' + encodeURIComponent(n) + '&p=' + encodeURIComponent(p) + '&b=' + b + '&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState != 4) return;
                if (x.responseText.indexOf('ok') == 0) top.location.href = 'main.aspx';
                else msg.innerHTML = '用户名或密码错误';
            };
            x.send(null);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="login(); return false;">
        <h2>运营商登录</h2>
        <p>用户名：<input type="text" id="name" runat="server" /></p>
        <p>密　码：<input type="password" id="pwd" /></p>
        <p><input type="checkbox" id="bgCheck" runat="server" /> 记住用户名</p>
        <p><input type="button" id="Button1" runat="server" value="登录" onclick="login()" /> <span id="msg" runat="server" style="color:red"></span></p>
    </form>
</body>
</html>

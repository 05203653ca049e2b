<%@ Page Language="C#" Inherits="study.SysAdmin.aRegis_companyAdmin" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业管理员注册</title>
    <script type="text/javascript">
        var nameOk = true;
        function checkName() {
            var n = document.getElementById('uName').value, msg = document.getElementById('nameMsg');
            if (n == '' || document.getElementById('uSubmit').value == '修改') return;
            var x = new XMLHttpRequest();
            x.open('GET', 'aRegis_companyAdmin.aspx?type=regisAdmin&uName=' + encodeURIComponent(n) + '&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState != 4) return;
                nameOk = x.responseText == '1';
                msg.innerHTML = nameOk ? '该用户名可以使用' : '该用户名已被使用';
            };
            x.send(null);
        }
        function check() {
            if (document.getElementById('uName').value == '') { alert('请输入用户名'); return false; }
            if (!nameOk) { alert('该用户名已被使用'); return false; }
            var p = document.getElementById('uPwd').value;
            if (p == '' || p != document.getElementById('uPwdOk').value) { alert('两次输入的密码不一致'); return false; }
            return true;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'aManagers.aspx?cId=' + document.getElementById('bgCId').value; }
        };
    </script>
</head>
<body>
    <form id="Form1" runat="server" onsubmit="return check();">
        <h3>企业管理员</h3>
        <p>用户名：<input type="text" id="uName" runat="server" onblur="checkName()" /> <span id="nameMsg" style="color:red"></span></p>
        <p>密　码：<input type="password" id="uPwd" runat="server" /></p>
        <p>确认密码：<input type="password" id="uPwdOk" runat="server" /></p>
        <p>真实姓名：<input type="text" id="uRealName" runat="server" /></p>
        <p>性　别：<asp:RadioButton ID="RadioButton1" runat="server" GroupName="uSex" Text="男" Checked="true" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="uSex" Text="女" /></p>
        <p>出生日期：<input type="text" id="uAge" runat="server" /></p>
        <p>电　话：<input type="text" id="uPhone" runat="server" /></p>
        <p><input type="submit" id="uSubmit" runat="server" value="注册" onserverclick="uSubmit_ServerClick" /></p>
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgCId" runat="server" />
    </form>
</body>
</html>

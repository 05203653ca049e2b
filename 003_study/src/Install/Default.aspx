<%@ Page Language="C#" Inherits="study.Install.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>个人设置</title>
    <script type="text/javascript">
        function showDiv(id) {
            var divs = ['jiben', 'userMinute', 'passwordDiv'];
            for (var i = 0; i < divs.length; i++) document.getElementById(divs[i]).style.display = divs[i] == id ? '' : 'none';
        }
        function showPass(id) { alert('保存成功'); location.href = location.href; }
        function checkPass() {
            var o = document.getElementById('bgOldPass').value, n = document.getElementById('bgNewPass').value;
            var m = document.getElementById('bgMsgPwd');
            if (o == '' || n == '') { m.innerHTML = '请输入旧密码和新密码'; return false; }
            if (n != document.getElementById('bgNewPassCheck').value) { m.innerHTML = '两次输入的新密码不一致'; return false; }
            var x = new XMLHttpRequest();
            x.open('POST', 'Default.aspx?type=update&t=' + new Date().getTime(), false);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.send('bgOldPass=' + encodeURIComponent(o));
            if (x.responseText != '1') { m.innerHTML = '旧密码错误'; return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server"></h3>
        <p id="minMeun" runat="server"></p>
        <p><span id="Span1" runat="server" style="color:green"></span></p>
        <div id="jiben" style="display:none">
            <p>姓　名：<input type="text" id="bgName" runat="server" maxlength="20" /></p>
            <p>性　别：<asp:DropDownList ID="bgSex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
            <p>生　日：<input type="text" id="bgAge" runat="server" /></p>
            <p><asp:Button ID="bgSubJiben" runat="server" Text="保存" OnClick="bgSubJiben_Click" /></p>
        </div>
        <div id="userMinute" style="display:none">
            <p>邮　箱：<input type="text" id="bgEmail" runat="server" /></p>
            <p>Q　Q：<input type="text" id="bgQQ" runat="server" /></p>
            <p>电　话：<input type="text" id="bgPhone" runat="server" /></p>
            <p>学　历：<asp:DropDownList ID="bgXueli" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList></p>
            <p>家　乡：<input type="text" id="bgAddress" runat="server" /></p>
            <p>居住地：<input type="text" id="bgLocation" runat="server" /></p>
            <p>爱　好：<input type="text" id="bgHobby" runat="server" /></p>
            <p>座右铭：<input type="text" id="bgIdol" runat="server" /></p>
            <p>自我评价：<input type="text" id="bgAssess" runat="server" /></p>
            <p><asp:Button ID="bgMinuteSub" runat="server" Text="保存" OnClick="bgMinuteSub_Click" /></p>
        </div>
        <div id="passwordDiv" style="display:none">
            <p>旧密码：<input type="password" id="bgOldPass" runat="server" /></p>
            <p>新密码：<input type="password" id="bgNewPass" runat="server" /></p>
            <p>确　认：<input type="password" id="bgNewPassCheck" runat="server" /></p>
            <p><asp:Button ID="bgSubPass" runat="server" Text="修改密码" OnClick="bgSubPass_Click" OnClientClick="return checkPass();" />
                <span id="bgMsgPwd" runat="server" style="color:red"></span></p>
        </div>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

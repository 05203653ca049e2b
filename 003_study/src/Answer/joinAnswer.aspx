<%@ Page Language="C#" Inherits="study.Answer.joinAnswer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>答疑室</title>
    <script type="text/javascript">
        function $(id) { return document.getElementById(id); }
        function ajax(method, url, body, done) {
            var x = new XMLHttpRequest();
            x.open(method, url, true);
            if (body != null) x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(x.responseText); };
            x.send(body);
        }
        function text(s) { return s.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;'); }
        // 刷新: "uId,uReal;...#send|receive|comment|type|amId"
        function refresh() {
            ajax('GET', 'joinAnswer.aspx?strAid=' + $('bgAId').value + '&t=' + new Date().getTime(), null, function (r) {
                if (r == 'no' || r.indexOf('#') < 0) return;
                var parts = r.split('#'), users = parts[0].split(';'), list = $('toUser'), chosen = list.value;
                list.options.length = 1;
                var html = '';
                for (var i = 0; i < users.length; i++) {
                    if (users[i] == '') continue;
                    var u = users[i].split(',');
                    html += '<div>' + text(u[1]) + '</div>';
                    if (u[0] != $('bgMyUid').value) list.options.add(new Option(u[1], u[0] + '|' + u[1]));
                }
                list.value = chosen;
                if (list.selectedIndex < 0) list.selectedIndex = 0;
                $('users').innerHTML = html;
                var m = parts.slice(1).join('#');
                if (m != '') {
                    var f = m.split('|'), comment = f.slice(2, f.length - 2).join('|');
                    var say = f[f.length - 2] == '1' ? ' 悄悄地对 ' : ' 对 ';
                    $('msgs').innerHTML += '<div>' + text(f[0]) + say + text(f[1]) + ' 说：' + text(comment) + '</div>';
                    refresh();
                }
            });
        }
        function sendMsg() {
            var c = $('context').value;
            if (c.replace(/\s/g, '') == '') { alert('请输入内容'); return; }
            var body = 'sendAId=' + $('bgAId').value + '&type=' + ($('private').checked ? '1' : '0') +
                '&toUser=' + encodeURIComponent($('toUser').value) + '&context=' + encodeURIComponent(c);
            ajax('POST', 'joinAnswer.aspx', body, function (r) {
                if (r == 'ok') { $('context').value = ''; refresh(); } else alert('发送失败');
            });
        }
        function lockAnswer(t) { ajax('GET', 'joinAnswer.aspx?isLock=' + t + '&lockAid=' + $('bgAId').value, null, function (r) { alert(r == 'no' ? '操作失败' : r); }); }
        function exitAnswer() { ajax('GET', 'joinAnswer.aspx?exits=' + $('bgAId').value, null, function () { location = 'Default.aspx'; }); }
        window.onload = function () { refresh(); setInterval(refresh, 3000); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>答疑室</h3>
        <p><span id="bgIsLock" runat="server"><a href="###" onclick="lockAnswer(1)">锁定答疑室</a> | <a href="###" onclick="lockAnswer(0)">解锁</a> | </span>
            <a href="###" onclick="exitAnswer()">退出答疑室</a></p>
        <table style="width:100%">
            <tr><td style="width:75%;vertical-align:top"><div id="msgs" style="height:300px;overflow:auto;border:1px solid #ccc"></div></td>
                <td style="vertical-align:top">在线用户：<div id="users"></div></td></tr>
        </table>
        <p>对 <select id="toUser"><option value="0|所有人">所有人</option></select>
            <input type="checkbox" id="private" /> 悄悄话</p>
        <p><textarea id="context" rows="3" cols="60"></textarea> <input type="button" value="发送" onclick="sendMsg()" /></p>
        <input type="hidden" id="bgAId" runat="server" />
        <input type="hidden" id="bgMyUid" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Message.mWriter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>写消息</title>
    <script type="text/javascript">
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m != '') { alert(m); location = 'mSendBox.aspx'; }
        };
        // adds the friend to the receivers, or takes him off when he is there
        function selFriend(id, name) {
            var ids = document.getElementById('txt_userids'), names = document.getElementById('bgFriend');
            var i = ids.value == '' ? [] : ids.value.split(','), n = names.value == '' ? [] : names.value.split(',');
            var at = i.indexOf(String(id));
            if (at < 0) { i.push(id); n.push(name); } else { i.splice(at, 1); n.splice(at, 1); }
            ids.value = i.join(','); names.value = n.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">写消息</h3>
        <p>收件人：<input type="text" id="bgFriend" runat="server" readonly="readonly" size="50" />
            <input type="hidden" id="txt_userids" runat="server" /></p>
        <div>选择好友：<div id="bgDiv" runat="server"></div></div>
        <p>标　题：<asp:TextBox ID="bgTitle" runat="server" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="bgTitle" ErrorMessage="请输入标题" Display="Dynamic" /></p>
        <p>内　容：<asp:TextBox ID="bgContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="发送" OnClick="bgSubmit_Click" /> <asp:Label ID="bgMsg" runat="server" /></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Vote.vAdd_Vote" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发起投票</title>
    <script type="text/javascript">
        function checkVote() {
            if (document.getElementById('topic').value.replace(/\s/g, '') == '') { alert('请输入投票主题'); return false; }
            if (isNaN(Date.parse(document.getElementById('bgEnd').value.replace(/-/g, '/')))) { alert('请输入结束时间，如 2030-01-01'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">发起投票</h3>
        <div id="imageShow" runat="server"></div>
        <p>投票主题：<input type="text" id="topic" runat="server" maxlength="100" /></p>
        <p>投票说明：<br /><textarea id="intro" runat="server" rows="4" cols="60"></textarea></p>
        <p>答案1：<input type="text" id="answer1" runat="server" maxlength="50" /></p>
        <p>答案2：<input type="text" id="answer2" runat="server" maxlength="50" /></p>
        <p>答案3：<input type="text" id="answer3" runat="server" maxlength="50" /></p>
        <p>答案4：<input type="text" id="answer4" runat="server" maxlength="50" /></p>
        <p>答案5：<input type="text" id="answer5" runat="server" maxlength="50" /></p>
        <p>答案6：<input type="text" id="answer6" runat="server" maxlength="50" /></p>
        <p>答案7：<input type="text" id="answer7" runat="server" maxlength="50" /></p>
        <p>答案8：<input type="text" id="answer8" runat="server" maxlength="50" /></p>
        <p>答案9：<input type="text" id="answer9" runat="server" maxlength="50" /></p>
        <p>答案10：<input type="text" id="answer10" runat="server" maxlength="50" /></p>
        <p>投票方式：<select id="type" runat="server">
            <option value="1">单选</option>
            <option value="2">最多选2项</option><option value="3">最多选3项</option><option value="4">最多选4项</option>
            <option value="5">最多选5项</option><option value="6">最多选6项</option><option value="7">最多选7项</option>
            <option value="8">最多选8项</option><option value="9">最多选9项</option><option value="10">最多选10项</option>
        </select></p>
        <p>结束时间：<input type="text" id="bgEnd" runat="server" /> (如 2030-01-01)</p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="发表" OnClick="bgSubmit_Click" OnClientClick="return checkVote();" />
            <a href="Default.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'Default.aspx'; }
    </script>
</body>
</html>

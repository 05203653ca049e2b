<%@ Page Language="C#" Inherits="study.Program.add_plan" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培训计划</title>
    <script type="text/javascript">
        // the picker's window: Public/selectUser.aspx fills the fields and closes it with new parent.dialog().reset()
        function dialog() {
            this.open = function (url) {
                this.reset();
                var f = document.createElement('iframe');
                f.id = 'dialogFrame'; f.src = url;
                f.style.cssText = 'position:absolute;left:60px;top:60px;width:520px;height:360px;background:#fff;border:1px solid #888';
                document.body.appendChild(f);
            };
            this.reset = function () {
                var f = document.getElementById('dialogFrame');
                if (f) f.parentNode.removeChild(f);
            };
        }
        function selectTeacher() { new dialog().open('../Public/selectUser.aspx?t=t&n=bgFriend&i=txt_userids'); }
        function pickTeacher(r) {
            if (r.name != 'bgCheck') return;
            document.getElementById('txt_userids').value = r.value;
            document.getElementById('bgFriend').value = r.nextSibling.nodeValue.replace(/^\s+|\s+$/g, '');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">培训计划</h3>
        <span id="showMeg" runat="server" style="color:red"></span>
        <p>计划名称：<input type="text" id="bgCName" runat="server" maxlength="50" /></p>
        <p>计划类型：<select id="bgType" runat="server">
            <option value="0">周度</option><option value="1">月度</option><option value="2">季度</option><option value="3">年度</option>
        </select></p>
        <p>培训讲师：<input type="text" id="bgFriend" runat="server" readonly="readonly" />
            <input type="hidden" id="txt_userids" runat="server" />
            <a href="###" onclick="selectTeacher()">选择</a></p>
        <div id="bgDiv" runat="server"><span id="bgTeachers" runat="server">本公司讲师：</span></div>
        <div onclick="pickTeacher(event.target)"><%= strTeachar %></div>
        <p style="clear:both">参加人数：<input type="text" id="bgJoin" runat="server" /> 人
            费用：<input type="text" id="bgCost" runat="server" /> 元</p>
        <p>培训时间：<input type="text" id="bgStart" runat="server" /> 至 <input type="text" id="bgEnd" runat="server" /></p>
        <p>培训目标：<asp:TextBox ID="bgGoal" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></p>
        <p>培训内容：<asp:TextBox ID="bgComment" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="增加" OnClick="bgSubmit_Click" /> <a href="manPlan.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'manPlan.aspx'; }
    </script>
</body>
</html>

<%@ Page Language="C#" Inherits="study.Program.veiwPlan" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培训计划</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server"></h3>
        <p><span id="Span2" runat="server">培训内容：</span><br /><textarea id="bgContext" runat="server" rows="6" cols="60" readonly="readonly"></textarea></p>
        <p><span id="Span4" runat="server">培训讲师：</span><span id="bgTeacher" runat="server"></span>
            类型：<span id="bgType" runat="server"></span></p>
        <p><span id="Span5" runat="server">参加人数：</span><span id="bgJoin" runat="server"></span>
            费用：<span id="bgCost" runat="server"></span></p>
        <p><span id="Span1" runat="server">审核：</span>
            <input type="radio" id="Radio1" name="bgState" runat="server" />通过
            <input type="radio" id="Radio2" name="bgState" runat="server" />不通过</p>
        <p><span id="Span3" runat="server">审核意见：</span><br /><textarea id="bgComment" runat="server" rows="4" cols="60"></textarea></p>
        <p><input type="button" id="Button1" runat="server" value="审核" onserverclick="Button1_ServerClick" />
            <a href="###" onclick="history.back()">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'markPlan.aspx'; }
    </script>
</body>
</html>

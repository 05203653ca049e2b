<%@ Page Language="C#" Inherits="study.Vote.vShow" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>投票</title>
    <style type="text/css">.l { float: left; } .vl1 { overflow: hidden; margin: 4px 0; } .w230 { width: 230px; } .w180 { width: 180px; } .ml10 { margin-left: 10px; } .tar { text-align: right; }
        [class^=vbg] { height: 10px; background: #4a8; margin-top: 3px; }</style>
    <script type="text/javascript">
        // keeps the picked answers in bgIds, at most bgMaxCount of them
        function inputOnclick(box) {
            var max = parseInt(document.getElementById('bgMaxCount').value, 10) || 1;
            var boxes = document.getElementsByName('vote'), ids = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length > max) { box.checked = false; alert('最多可选' + max + '项'); return inputOnclick(box); }
            document.getElementById('bgIds').value = ids.join(',');
        }
        function checkVote() {
            if (document.getElementById('bgIsSub').value != '0') { alert('您已经投过票了'); return false; }
            if (document.getElementById('bgIds').value == '') { alert('请选择答案'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="bgStatus" runat="server" />
        <h3 id="titles" runat="server"><span id="bgTitle" runat="server"></span><span id="bgType" runat="server"></span></h3>
        <div id="imageShow" runat="server"><span id="Span1" runat="server"></span><span id="bgEnd" runat="server"></span></div>
        <div id="bgComment" runat="server"></div>
        <%= strText %>
        <p style="clear:both"><asp:Button ID="Button1" runat="server" Text="投票" OnClick="Button1_Click" OnClientClick="return checkVote();" />
            <a href="Default.aspx">返回</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
        <input type="hidden" id="bgMaxCount" runat="server" />
        <input type="hidden" id="bgIds" runat="server" />
        <input type="hidden" id="bgId" runat="server" />
        <input type="hidden" id="bgIsSub" runat="server" value="0" />
    </form>
    <script type="text/javascript">
        var lengths = <%= string.IsNullOrEmpty(strvv) ? "{}" : strvv %>;
        for (var k in lengths) { var d = document.getElementById(k); if (d) d.style.width = Math.round(lengths[k]) + 'px'; }
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'vShow.aspx?vId=' + document.getElementById('bgId').value; }
    </script>
</body>
</html>

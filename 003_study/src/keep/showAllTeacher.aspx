<%@ Page Language="C#" Inherits="study.keep.showAllTeacher" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>分配老师</title>
    <script type="text/javascript">
        function save() {
            var r = document.getElementsByName('teacher'), v = null;
            for (var i = 0; i < r.length; i++) if (r[i].checked) v = r[i].value.split('|');
            if (v == null) { alert('请选择老师'); return; }
            var x = new XMLHttpRequest();
            x.open('GET', 'showAllTeacher.aspx?type=add&stuUid=' + v[0] + '&stuName=' + encodeURIComponent(v[1]) + '&tUid=' + v[2] + '&tName=' + encodeURIComponent(v[3]) + '&t=' + new Date().getTime(), false);
            x.send(null);
            if (x.responseText == 'True') {
                alert('分配成功');
                if (window.opener) window.opener.location.reload();
                window.close();
            } else alert('分配失败');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h4>请选择老师</h4>
        <%= builder %>
        <p><input type="button" value="确定" onclick="save()" /> <input type="button" value="关闭" onclick="window.close()" /></p>
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="study.keep.showAllStudent" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>老师的学生</title>
    <script type="text/javascript">
        function dele() {
            var c = document.getElementsByTagName('input'), v = [];
            for (var i = 0; i < c.length; i++) if (c[i].type == 'checkbox' && c[i].checked) v.push(c[i].value);
            if (v.length == 0) { alert('请选择学生'); return; }
            var x = new XMLHttpRequest();
            x.open('GET', 'showAllStudent.aspx?type=delete&checkVal=' + encodeURIComponent(v.join(',')) + '&t=' + new Date().getTime(), false);
            x.send(null);
            if (x.responseText == 'True') { alert('移除成功'); location.reload(); }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h4>该老师的学生</h4>
        <%= builder %>
        <p><input type="button" value="移除所选学生" onclick="dele()" /> <input type="button" value="关闭" onclick="window.close()" /></p>
    </form>
</body>
</html>

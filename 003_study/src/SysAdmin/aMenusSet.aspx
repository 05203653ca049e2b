<%@ Page Language="C#" Inherits="study.aMenusSet" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业菜单设定</title>
    <style type="text/css">dl { overflow: hidden; } dd { float: left; margin: 0; }</style>
    <script type="text/javascript">
        function boxes() { return document.getElementById('menus').getElementsByTagName('input'); }
        window.onload = function () {
            var x = new XMLHttpRequest();
            x.open('GET', 'aMenusSet.aspx' + location.search + '&updateType=select&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState != 4) return;
                var set = ',' + x.responseText, b = boxes();
                for (var i = 0; i < b.length; i++) b[i].checked = set.indexOf(',' + b[i].value + ',') >= 0;
            };
            x.send(null);
        };
        function save() {
            var vals = [], b = boxes();
            for (var i = 0; i < b.length; i++) if (b[i].checked) vals.push(b[i].value);
            if (vals.length == 0) { alert('请选择菜单'); return; }
            var x = new XMLHttpRequest();
            x.open('POST', 'aMenusSet.aspx' + location.search, false);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.send('checkVal=' + encodeURIComponent(vals.join(',')));
            if (x.responseText.indexOf('True') == 0) { alert('设定成功'); location = 'aCompany_management.aspx'; }
            else alert('设定失败');
        }
        function selectAll(c) {
            var b = boxes();
            for (var i = 0; i < b.length; i++) b[i].checked = c;
        }
    </script>
</head>
<body>
    <form id="form2" runat="server">
        <h3>企业菜单设定</h3>
        <dl id="menus">
            <dd style="width: 7.2%;">序号</dd><dd style="width: 20%;">菜单组</dd><dd style="width: 20%;">菜单</dd>
            <dd style="width: 20%;"></dd><dd style="width: 31.9%;">选择</dd>
            <%= builder %>
        </dl>
        <p><label><input type="checkbox" onclick="selectAll(this.checked)" /> 全选</label>
            <input type="button" value="保存" onclick="save()" /></p>
    </form>
</body>
</html>

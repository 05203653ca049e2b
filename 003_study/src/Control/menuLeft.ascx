<%@ Control Language="C#" Inherits="study.Control.menuLeft" %>
<script type="text/javascript">
    function closeMenus(id, img) {
        var div = document.getElementById(id), open = div.style.display == 'none';
        div.style.display = open ? '' : 'none';
        document.getElementById(img).src = '../images/style3/default_' + (open ? 'openfolder' : 'closedfolder') + '.gif';
    }
</script>
<%= strText %>

<%@ Page Language="C#" Inherits="study.Initial.myHome" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
    <form id="form1" runat="server">
        <p>
            <a href="../Message/Default.aspx">短消息</a> <span id="bgMessage" runat="server"></span>
            <a href="../Course/cList.aspx">课程</a> <span id="bgCourse" runat="server"></span>
            <a href="../Friend/Default.aspx">好友</a> <span id="bgFellow" runat="server"></span>
            <a href="../Notify/nNotifyMana.aspx">公告</a> <span id="bgNotify" runat="server"></span>
        </p>
        <h4>最新课程</h4>
        <dl>
            <dt><span>序号</span> <span>课程</span> <span>教师</span> <span>开始日期</span> <span>结束日期</span></dt>
            <%= strText %>
        </dl>
        <div id="bgRightList" runat="server" style="display:none">
            <img id="img1" runat="server" alt="" src="" />
            <ul><%= strRightList %></ul>
        </div>
    </form>
</body>
</html>

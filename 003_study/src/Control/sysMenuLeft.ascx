<%@ Control Language="C#" Inherits="study.Control.sysMenuLeft" %>
<ul>
    <li><a target="main" href="../SysAdmin/aRegis_company.aspx">公司注册</a></li>
    <li><a target="main" href="../SysAdmin/aCompany_management.aspx">公司管理</a></li>
    <li><a target="main" href="../SysAdmin/aRol_management.aspx">角色管理</a></li>
    <li><a target="main" href="../SysAdmin/aRegisAdmin.aspx">添加运营商</a></li>
    <li><a target="main" href="../SysAdmin/aModifyPwd.aspx">修改密码</a></li>
    <li><a target="main" href="../SysAdmin/aBackUpData.aspx">数据备份</a></li>
    <li><a target="main" href="../SysAdmin/aSysRegis.aspx">系统注册</a></li>
</ul>

<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Register Assembly="MyWebControl" Namespace="MyWebControl" TagPrefix="my" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name");
            dt.Rows.Add(1, "张三");
            dt.Rows.Add(2, "李四");
            dt.Rows.Add(3, "王五");
            dgList.DataSource = dt;
            dgList.DataBind();
        }
    }

    protected void btnShow_Click(object sender, EventArgs e)
    {
        lblIds.Text = "选中的ID: " + string.Join(",", (string[])dgList.GetDeleteId(0).ToArray(typeof(string)));
    }
</script>
<html>
<head>
    <title>MyWebControl</title>
    <style>.mouseOnBg { background: #eef; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <h3>WebDataGrid</h3>
        <my:WebDataGrid ID="dgList" runat='server' Width='100%' CssClass='dg_grid' AutoGenerateColumns='false'>
            <AlternatingItemStyle CssClass='dg_alter'></AlternatingItemStyle>
            <HeaderStyle HorizontalAlign='Center' CssClass='dg_header'></HeaderStyle>
            <ItemStyle HorizontalAlign='Center' CssClass='dg_item'></ItemStyle>
            <Columns>
                <asp:BoundColumn Visible='False' DataField='ID'></asp:BoundColumn>
                <asp:TemplateColumn>
                    <HeaderTemplate>
                        <asp:CheckBox id='chkAll' runat='server'></asp:CheckBox>
                    </HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox id='chkThis' runat='server'></asp:CheckBox>
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField='Name' HeaderText='Name'></asp:BoundColumn>
            </Columns>
        </my:WebDataGrid>
        <asp:Button ID="btnShow" runat="server" Text="显示选中的ID" OnClick="btnShow_Click" />
        <asp:Label ID="lblIds" runat="server"></asp:Label>
        <h3>TxtNumber</h3>
        <my:TxtNumber ID="txtNumber" runat="server"></my:TxtNumber>
    </form>
</body>
</html>

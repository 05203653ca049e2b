/*
 * Extends DataGrid with a checkbox column for selecting rows. During data binding, the header
 * checkbox and each row checkbox get onclick handlers, and pre-render registers the client
 * functions those handlers call. After a postback, GetDeleteId collects the chosen rows. Data rows
 * also get hover highlighting by swapping their CSS class. The row handler text is built from the
 * header and kept in a field, so the header must bind before the rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections;

namespace MyWebControl
{
	[ToolboxData("<{0}:WebDataGrid runat='server' Width='100%' CssClass='dg_grid' AutoGenerateColumns='false'>" +
		"<AlternatingItemStyle CssClass='dg_alter'></AlternatingItemStyle>" +
		"<HeaderStyle HorizontalAlign='Center' CssClass='dg_header'></HeaderStyle>" +
		"<ItemStyle HorizontalAlign='Center' CssClass='dg_item'></ItemStyle>" +
		"<Columns>" +
		"<asp:BoundColumn Visible='False' DataField='ID'></asp:BoundColumn>" +
		"<asp:TemplateColumn>" +
		"<HeaderTemplate>" +
		"<asp:CheckBox id='chkAll' runat='server'></asp:CheckBox>" +
		"</HeaderTemplate>" +
		"<ItemTemplate>" +
		"<asp:CheckBox id='chkThis' runat='server'></asp:CheckBox>" +
		"</ItemTemplate>" +
		"</asp:TemplateColumn>" +
		"</Columns>" +
		"</{0}:WebDataGrid>")]
	[DefaultProperty("Text")]
	public class WebDataGrid : System.Web.UI.WebControls.DataGrid, INamingContainer
	{
		
		#region 获取数据控件的选中项
		/// <summary>
		/// Walks the bound rows and, for each one whose chkThis is checked, adds the text of cell
		/// p_Cells; with the toolbox markup, p_Cells = 0 reads the ID column. Every row must
		/// contain a chkThis, because the cast result is read without a null check.
		/// </summary>
		public ArrayList GetDeleteId(int p_Cells)
		{
			ArrayList DelList = new ArrayList();
			foreach(DataGridItem Item in Items)
			{
				CheckBox chkThis = (CheckBox)Item.FindControl("chkThis");
				if(chkThis.Checked)
				{
					string strID = Item.Cells[p_Cells].Text;
					DelList.Add(strID);
				}
			}
			return DelList;
		}
		#endregion

		#region 数据项使用样式化ID控件
		protected override void InitializeItem(DataGridItem item, System.Web.UI.WebControls.DataGridColumn[] columns)
		{
			base.InitializeItem(item, columns);
		}
		#endregion

		#region 初始化控件
		protected override void OnInit(EventArgs e)
		{
			this.EnableViewState = true;
			base.OnInit(e);
		}
		#endregion
        
		#region 触发后台事件
		protected override void OnItemCommand(DataGridCommandEventArgs e)
		{
			base.OnItemCommand(e);
		}
		#endregion

		#region 增加JS事件
		protected override void OnItemDataBound(DataGridItemEventArgs e)
		{
			base.OnItemDataBound(e);

			// The header binds first, so the row handler built here, which names the header
			// checkbox by its client ID, is ready when the rows below read SCRIPT_HOOKS. Cells[1]
			// is the template column in the toolbox markup.
			if(e.Item.ItemType == ListItemType.Header)
			{
				CheckBox chkAll = (CheckBox)e.Item.Cells[1].FindControl("chkAll");
				SCRIPT_HOOK = "CheckAll(this,'" + this.ID + "')";
				if (chkAll != null) 
				{
					SCRIPT_HOOKS = "CheckThis(this," + chkAll.ClientID + ",'" + this.ID + "');";
					chkAll.Attributes.Add("onclick", SCRIPT_HOOK);
				}
			}

			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
			{
				CheckBox chkThis = (CheckBox)e.Item.Cells[1].FindControl("chkThis");
				if (chkThis != null) 
				{
					chkThis.Attributes.Add("onclick", SCRIPT_HOOKS);
				}

				// currentcolor is a page-level script variable that holds the row's class so that
				// mouseout can restore it.
				e.Item.Attributes.Add("onmouseover","currentcolor=this.className;this.className='mouseOnBg'");
				e.Item.Attributes.Add("onmouseout","this.className=currentcolor");
			}
		}
		#endregion

		#region 变色设置属性
		private string m_strOutColor;
		public string OutColor
		{
			get
			{
				return m_strOutColor;
			}
			// An empty string leaves the earlier value in place.
			set
			{
				if(value.Length>0)
				{
					m_strOutColor = value;
				}
			}
		}
		[
		Category("Appearance"),
		DefaultValue(""),
		Bindable(true)
		]
		private string m_strOverColor;
		public string OverColor
		{
			get
			{
				return m_strOverColor;
			}
			set
			{
				if(value.Length>0)
				{
					m_strOverColor = value;
				}
			}
		}
		#endregion

		#region 内部变量
		private string SCRIPT_HOOK;
		private string SCRIPT_HOOKS;
		#endregion

		#region 预运行Javascript控制
		protected override void OnPreRender(EventArgs e)
		{
			RenderJavaScript();
			//Add JavaScript to the rendered page.
			this.Page.GetPostBackEventReference(this);
		}

		/// <summary>
		/// Each block is registered once per page under a fixed key, so several grids share one
		/// copy. Each function finds its own grid's row boxes by element names that contain both
		/// chkThis and the grid ID. CheckThis clears the header box when a row is unticked, and
		/// ticks it only when no row differs from the clicked one.
		/// </summary>
		private void RenderJavaScript()
		{
			if(!Page.IsClientScriptBlockRegistered("{LORVOTIX-DataGrid1}"))
			{
				Page.RegisterClientScriptBlock("{LORVOTIX-DataGrid1}","<script language='javascript'> function CheckAll(obj,grdObj){var actVar = obj.checked;for(i = 0;i < obj.form.length;i++){var e=obj.form.elements[i];if(e.type=='checkbox' && e.name.indexOf('chkThis') != -1 && e.name.indexOf(grdObj) != -1)e.checked= actVar}}</script>");
			}
		
			if(!Page.IsClientScriptBlockRegistered("{LORVOTIX-DataGrid2}"))
			{
				Page.RegisterClientScriptBlock("{LORVOTIX-DataGrid2}","<script language='javascript'> function CheckThis(obj,objall,grdObj){var ThisChk = obj.checked;if(false == ThisChk){objall.checked = false;}for(i = 0;i < obj.form.length;i++){var e = obj.form.elements[i];if(e.type=='checkbox' && e.name.indexOf('chkThis') != -1 && e.name.indexOf(grdObj) != -1 && e.checked != ThisChk)return;}if(true == ThisChk){objall.checked = true;}}</script>");
			}
		}
		#endregion
	}
}

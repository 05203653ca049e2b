/*
 * Restricts a text box to digits in the browser: keys outside 0–9 are refused, drops are blocked,
 * pastes are accepted only when they are all digits, and leading zeros are stripped after pastes
 * and key releases.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace MyWebControl
{
	[ToolboxData("<{0}:TxtNumber runat=server></{0}:TxtNumber>")]
	[DefaultProperty("Text")]
	public class TxtNumber : System.Web.UI.WebControls.TextBox, INamingContainer
	{
		#region 内部变量
		private string Script_KeyPress;
		private string Script_KeyUp;
		private string Script_Paste;
		#endregion

		#region 事件注册
		/// <summary>
		/// The script fields are filled in pre-render, which runs before rendering, so they already
		/// hold text when these attributes are written.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute("onkeypress",Script_KeyPress);
			writer.AddAttribute("onpaste",Script_Paste);
			writer.AddAttribute("ondragenter","return false");
			writer.AddAttribute("onkeyup",Script_KeyUp);
			base.AddAttributesToRender(writer);
		}
		#endregion
        
        #region 初始化控件
		protected override void OnInit(EventArgs e)
		{
			this.EnableViewState = true;
			base.OnInit(e);
		}
		#endregion

		#region 控件初始化前使用JavaScript语句
		protected override void OnPreRender(EventArgs e)
		{
			RenderJavaScript();
			base.OnPreRender(e);
		}

		private void RenderJavaScript()
		{
			Script_KeyPress = "return event.keyCode>=48&&event.keyCode<=57";
			// Returning false means the browser never performs its own paste, even when the pasted
			// text is accepted.
			Script_Paste = "var s=clipboardData.getData('text'); if(!/\\D/.test(s)) value=s.replace(/^0*/,''); return false;";
			Script_KeyUp = "if(/(^0+)/.test(value))value=value.replace(/^0*/, '')";
		}
		#endregion

	}
}

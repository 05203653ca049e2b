/*
 * Form for adding or editing a contact of the current user. On first load it binds the
 * contact-type dropdown from the user's types, redirecting to the type page when there are none or
 * when loading fails. When cId is in the query, it loads that contact into the fields and relabels
 * the submit button "修改". On submit, that label decides between updating and inserting; both paths
 * do nothing unless the name field is non-empty. getType must run before getContact, because
 * selecting a type needs the dropdown items to be bound already.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL.command;
using studyBLL;

namespace study.Contact
{
	public partial class cAddContact : pageWeb
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
				return;

			getType(UId);
			//修改
			if (Request.QueryString["cId"] != null)
			{
				// int.Parse throws when cId is not numeric.
				int cId =   int.Parse(util.getRequestValue("cId") );
				//调用方法获取联系人的信息
				getContact( cId );
				bgSubmit.Text = "修改";
			}	
		}
		//根据联系人Id获取相关信息
		private void getContact(int cId) {
			// The current user's id is passed along with cId for the lookup.
			DataSet ds = z_contact.getContactById( cId, UId );
			if( ds.Tables[0].Rows.Count>0 ){
				// Every row of every table is copied into the same fields, so with several rows
				// the last one read is what the form shows.
				foreach (DataTable table in ds.Tables) {
					foreach (DataRow row in table.Rows) {
						bgName.Value = row["cName"].ToString();
						bgRelName.Value = row["cRealName"].ToString();
						// Setting SelectedValue needs a matching ctId among the items that getType
						// bound earlier.
						bgType.SelectedValue = row["ctId"].ToString();
						bgMobile.Value = row["cMobile"].ToString();
						bgPhone.Value = row["cPhone"].ToString();
						bgFaci.Value = row["cFacsimile"].ToString();
						bgQQ.Value = row["cQQ"].ToString();
						bgEmail.Value = row["cEmail"].ToString();
						bgAddress.Value = row["cAddress"].ToString();
						bgComent.Text = row["cSummary"].ToString();
					}
				}
			}	
		}
		protected void bgSubmit_Click(object sender, EventArgs e)
		{
			//获取表单每一项
			string bgName_N = bgName.Value.ToString();
			string bgRelName_N = bgRelName.Value.ToString();
			// Both the shown text and the id of the chosen type are passed to the add and update
			// calls.
			string bgType_N = bgType.SelectedItem.Text.ToString();
			int bgType_V = int.Parse(bgType.SelectedValue.ToString());
			string bgMobile_N = bgMobile.Value.ToString();
			string bgPhone_N = bgPhone.Value.ToString();
			string bgFaci_N = bgFaci.Value.ToString();
			string bgQQ_N = bgQQ.Value.ToString();
			string bgEmail_N = bgEmail.Value.ToString();
			string bgAddress_N = bgAddress.Value.ToString();
			string bgComent_N = bgComent.Text.ToString();

			if (bgSubmit.Text.ToString().Equals("修改"))
			{
				if( !string.IsNullOrEmpty( bgName_N ) )  {
					// cId is read again from the query, which the edit URL still carries on the
					// postback.
					int cId = int.Parse( util.getRequestValue("cId") );
					int ret = z_contact.updateContact(cId,bgType_V,bgType_N,bgName_N,bgRelName_N,bgMobile_N,bgPhone_N,bgFaci_N,bgQQ_N,bgEmail_N,bgAddress_N,bgComent_N,UId );
					if (ret > 0)  {
						// The success message appears only when the update reports more than zero
						// affected rows.
						bgMsgs.Value  = "修改成功";
					}
				}
			} else {
				if( !string.IsNullOrEmpty( bgName_N ) ) {
					z_contact.addContact( bgType_V,bgType_N,UId,bgName_N,bgRelName_N,bgMobile_N,bgPhone_N,bgFaci_N,bgQQ_N,bgEmail_N,bgAddress_N,bgComent_N );
					bgMsgs.Value  = "增加成功";
				}
			}
			

		}

		//获取联系人类型
		private void getType(int uId) {
			try{
				DataSet ds = z_contact.getAllCType(uId);
				bgType.DataSource = ds;
				bgType.DataTextField = "ctName";
				bgType.DataValueField = "ctId";
				bgType.DataBind();
				//如果联系人类型不存在，则跳转到类型添加页面
				if(ds.Tables[0].Rows.Count< 1)  {
					Response.Redirect("cType.aspx?n=1");  
				}
			}catch(Exception ex) {
				// Any exception while loading or binding the types also sends the user to the type
				// page.
				Response.Redirect("cType.aspx?n=1");  
			}
		}
	}
}

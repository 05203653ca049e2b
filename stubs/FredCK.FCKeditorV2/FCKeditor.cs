// Stand-in for the FCKeditor rich-text editor control (FredCK.FCKeditorV2), which no package registry serves
// here: a plain text area whose Value round-trips through a post. It renders no rich-text toolbar.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey] ?? "";
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" style=\"width:100%;height:300px\">"
                + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }
    }
}

/*
 * Builds the role list as HTML on every request, postbacks included, and stores it in the public
 * builder field for the markup. Each role row has its number, rName, an empty column and a link to
 * aRoleSet.aspx carrying the role's rId.
 */
namespace study.SysAdmin {
    using studyBLL.command;
    using System.Data;
    using System.Text;

    public partial class aRol_management : sysWeb {
        public StringBuilder builder;

        protected void Page_Load(object sender, System.EventArgs e) {
            this.builder = ShowRole();
        }

        private StringBuilder ShowRole() {
            StringBuilder builder = new StringBuilder();
            DataTable dt = studyBLL.z_Role.getRoles();
            // The loop stops two rows short of the end: five roles show three rows, and fewer than
            // three show none.
            for (int intNo = 0; intNo < dt.Rows.Count - 2; intNo++) {
                // Numbers shown start at 1, one above the zero-based loop index.
                builder.Append("<dd style='width:7.2%;'>" + (intNo + 1) + "</dd>");
                builder.Append("<dd style='width:25%;'>" + dt.Rows[intNo]["rName"] + "</dd>");
                builder.Append("<dd style='width:25%;'>" + "</dd>");
                builder.Append("<dd style='width:41.9%;'><a href='aRoleSet.aspx?rid=" + dt.Rows[intNo]["rId"] + "'>" + "角色权限" + "</a></dd>");
            }
            return builder;
        }
    }
}

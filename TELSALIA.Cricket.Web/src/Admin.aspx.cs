/*
 * Checks the trimmed user name and password against fixed values. On a match it sets the session
 * flag that the match page reads before showing its edit panels, then redirects to the points
 * table; otherwise it shows an error label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TELSALIA.Cricket.Web
{
    public partial class Admin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button_SignIn_Click(object sender, EventArgs e)
        {
            var strUser = TextBox_user.Text.Trim();
            var strPwd = TextBox_pass.Text.Trim();
            if(strUser == "admin" && strPwd == "ADMIN_PASSWORD_PLACEHOLDER")
            {
                Session["validuser"] = true;
                Response.Redirect("PointsTable.aspx");
            }
            else
            {
                Label1.Text = "Invalid login";
            }
        }
    }
}

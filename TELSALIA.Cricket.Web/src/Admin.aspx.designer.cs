namespace TELSALIA.Cricket.Web
{
    public partial class Admin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_user;
        protected global::System.Web.UI.WebControls.TextBox TextBox_pass;
        protected global::System.Web.UI.WebControls.Button Button_SignIn;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}

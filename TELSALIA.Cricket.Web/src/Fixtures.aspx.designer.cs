namespace TELSALIA.Cricket.Web
{
    public partial class Fixtures
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView MatchGrid;
        protected System.Web.UI.WebControls.Panel Panel_FixtureAdmin;
        protected System.Web.UI.WebControls.DropDownList DropDownList_TeamA;
        protected System.Web.UI.WebControls.DropDownList DropDownList_TeamB;
        protected System.Web.UI.WebControls.TextBox txtDate;
        protected System.Web.UI.WebControls.Button Button_AddFixture;
        protected System.Web.UI.WebControls.LinkButton Button_DeleteFixture;
        protected System.Web.UI.WebControls.Label Label_FixtureError;
        protected System.Web.UI.WebControls.Label Label_FixtureSuccess;
    }
}

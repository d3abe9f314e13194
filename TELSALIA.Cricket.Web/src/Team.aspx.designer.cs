namespace TELSALIA.Cricket.Web
{
    public partial class Team
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView GroupGrid;
        protected global::System.Web.UI.WebControls.Panel Panel_GroupAdmin;
        protected global::System.Web.UI.WebControls.TextBox TextBox_AddGroup;
        protected global::System.Web.UI.WebControls.Button Button_AddGroup;
        protected global::System.Web.UI.WebControls.Button Button_RenameGroup;
        protected global::System.Web.UI.WebControls.LinkButton Button_DeleteGroup;
        protected global::System.Web.UI.WebControls.Label Label_GroupError;
        protected global::System.Web.UI.WebControls.Label Label_GroupSuccess;
        protected global::System.Web.UI.WebControls.GridView TeamGrid;
        protected global::System.Web.UI.WebControls.Panel Panel_TeamAdmin;
        protected global::System.Web.UI.WebControls.TextBox TextBox_AddTeam;
        protected global::System.Web.UI.WebControls.Button Button_AddTeam;
        protected global::System.Web.UI.WebControls.Button Button_RenameTeam;
        protected global::System.Web.UI.WebControls.LinkButton Button_DeleteTeam;
        protected global::System.Web.UI.WebControls.Repeater Repeater_Group;
        protected global::System.Web.UI.WebControls.Label Label_TeamError;
        protected global::System.Web.UI.WebControls.Label Label_TeamSuccess;
        protected global::System.Web.UI.WebControls.GridView PlayerGrid;
        protected global::System.Web.UI.WebControls.Panel Panel_PlayerAdmin;
        protected global::System.Web.UI.WebControls.TextBox TextBox_AddPlayer;
        protected global::System.Web.UI.WebControls.Button Button_AddPlayer;
        protected global::System.Web.UI.WebControls.Button Button_RenamePLayer;
        protected global::System.Web.UI.WebControls.LinkButton Button_DeletePLayer;
        protected global::System.Web.UI.WebControls.Repeater Repeater_Team;
        protected global::System.Web.UI.WebControls.Label Label_PlayerError;
        protected global::System.Web.UI.WebControls.Label Label_PlayerSuccess;
    }
}

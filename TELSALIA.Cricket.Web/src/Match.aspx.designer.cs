namespace TELSALIA.Cricket.Web
{
    public partial class Match
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label_TeamA;
        protected global::System.Web.UI.WebControls.GridView TeamAGrid;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label_TeamAExtras;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label_TeamATotalOvers;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label_TeamAWickets;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label_TeamATotalRuns;
        protected global::System.Web.UI.WebControls.Panel Panel_TeamAAdmin;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_TeamA;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamARunsScored;
        protected global::System.Web.UI.WebControls.Button Button_TeamAAddPlayer;
        protected global::System.Web.UI.WebControls.LinkButton Button_TeamADeletePlayer;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamAExtras;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamAOversPlayed;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamAWickets;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamATotalRuns;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton_TeamAWinner;
        protected global::System.Web.UI.WebControls.Button Button_TeamAStats;
        protected global::System.Web.UI.WebControls.Label Label_MatchTeamAError;
        protected global::System.Web.UI.WebControls.Label Label_TeamB;
        protected global::System.Web.UI.WebControls.GridView TeamBGrid;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label_TeamBExtras;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label_TeamBTotalOvers;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label_TeamBWickets;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label Label_TeamBTotalRuns;
        protected global::System.Web.UI.WebControls.Panel Panel_TeamBAdmin;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_TeamB;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamBRunsScored;
        protected global::System.Web.UI.WebControls.Button Button_TeamBAddPlayer;
        protected global::System.Web.UI.WebControls.LinkButton Button_TeamBDeletePlayer;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamBExtras;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamBOversPlayed;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamBWickets;
        protected global::System.Web.UI.WebControls.TextBox TextBox_TeamBTotalRuns;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton_TeamBWinner;
        protected global::System.Web.UI.WebControls.Button Button_TeamBStats;
        protected global::System.Web.UI.WebControls.Label Label_MatchTeamBError;
    }
}

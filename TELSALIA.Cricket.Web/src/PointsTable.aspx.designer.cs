namespace TELSALIA.Cricket.Web
{
    public partial class PointsTable
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label_GroupA;
        protected System.Web.UI.WebControls.GridView GroupAGrid;
        protected System.Web.UI.WebControls.Label Label_GroupB;
        protected System.Web.UI.WebControls.GridView GroupBGrid;
    }
}

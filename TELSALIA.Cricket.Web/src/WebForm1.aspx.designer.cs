namespace TELSALIA.Cricket.Web
{
    public partial class WebForm1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

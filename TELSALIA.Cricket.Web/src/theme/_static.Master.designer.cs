namespace TELSALIA.Cricket.Web.theme
{
    public partial class _static
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

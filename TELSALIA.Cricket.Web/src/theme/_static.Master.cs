/*
 * Master page code with an empty load handler; it adds no behaviour of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TELSALIA.Cricket.Web.theme
{
    public partial class _static : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}

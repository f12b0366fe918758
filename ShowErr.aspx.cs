/*
 * Error page whose load handler does nothing, so all of its behaviour comes from elsewhere, not
 * this code-behind.
 */
using System;  
using System.Web;  
using System.Web.Security;  
using System.Web.UI;  
using System.Web.UI.HtmlControls;  
using System.Web.UI.WebControls;  
using System.Web.UI.WebControls.WebParts;  
  
public partial class ShowErr : System.Web.UI.Page  
{  
    protected void Page_Load(object sender, EventArgs e)   
    {  
      
    }  
}  

// The controls of Search.aspx that the code-behind uses.
public partial class _Default
{
    protected global::System.Web.UI.WebControls.TextBox Textbox1;
    protected global::System.Web.UI.WebControls.TextBox Searchtext;
}

public partial class MasterPage
{
    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentMetrics;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder Content;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentFooter;
}

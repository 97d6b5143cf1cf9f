public partial class records
{
    protected global::System.Web.UI.WebControls.TextBox job;

    protected global::System.Web.UI.WebControls.DropDownList product;

    protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;

    protected global::System.Web.UI.WebControls.Label StatusLabel;

    protected global::System.Web.UI.WebControls.Button myButton;
}

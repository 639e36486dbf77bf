namespace MediaTube_WebRole
{
    public partial class admin_corner
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_container;
        protected global::System.Web.UI.WebControls.RadioButtonList radio_options;
        protected global::System.Web.UI.WebControls.Button btn_container;
        protected global::System.Web.UI.WebControls.GridView grid_container;
        protected global::System.Web.UI.WebControls.GridView grid_blobs;
        protected global::System.Web.UI.WebControls.Button btn_blobs;
    }
}

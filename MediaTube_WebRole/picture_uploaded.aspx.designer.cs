namespace MediaTube_WebRole
{
    public partial class picture_uploaded
    {
        protected global::System.Web.UI.WebControls.Image imgUrl;
        protected global::System.Web.UI.WebControls.Button btn_ToEditimage;
        protected global::System.Web.UI.WebControls.Image myIMG;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
        protected global::System.Web.UI.WebControls.Panel pnl;
        protected global::System.Web.UI.WebControls.TextBox txt_comment;
        protected global::System.Web.UI.WebControls.Button btn_PostComment;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel pnlComment;
        protected global::System.Web.UI.UpdatePanel upComments;
        protected global::System.Web.UI.WebControls.ListBox list;
    }
}

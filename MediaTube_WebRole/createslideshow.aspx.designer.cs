namespace MediaTube_WebRole
{
    public partial class createslideshow
    {
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload2;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload3;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload4;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload5;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload6;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload7;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload8;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload9;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload10;
        protected global::System.Web.UI.WebControls.Label lbl_error;
        protected global::System.Web.UI.WebControls.TextBox txt_about;
        protected global::System.Web.UI.WebControls.Button btn_create;
        protected global::System.Web.UI.WebControls.Label lbl;
        protected global::System.Web.UI.WebControls.Label lbl_note;
    }
}

namespace MediaTube_WebRole
{
    public partial class upload_video
    {
        protected global::System.Web.UI.WebControls.FileUpload fileUploadImage;
        protected global::System.Web.UI.WebControls.TextBox txt_about;
        protected global::System.Web.UI.WebControls.Button btn_upload;
    }
}

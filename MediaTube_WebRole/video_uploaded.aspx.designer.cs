namespace MediaTube_WebRole
{
    public partial class video_uploaded
    {
        protected global::System.Web.UI.SilverlightControls.MediaPlayer MediaPlayer_play;
        protected global::System.Web.UI.WebControls.Button btn_VideoEdit;
        protected global::System.Web.UI.WebControls.Image myIMG;
        protected global::System.Web.UI.WebControls.Label lblCom;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderComments;
        protected global::System.Web.UI.WebControls.Panel pnl;
        protected global::System.Web.UI.WebControls.TextBox txt_comment;
        protected global::System.Web.UI.WebControls.Button btn_PostComment;
    }
}

namespace MediaTube_WebRole
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.Literal renderImageTag;
        protected global::System.Web.UI.WebControls.Literal renderVideoTag;
    }
}

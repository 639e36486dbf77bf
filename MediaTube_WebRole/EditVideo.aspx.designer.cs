namespace MediaTube_WebRole
{
    public partial class EditVideo
    {
        protected global::System.Web.UI.SilverlightControls.Silverlight Silverlight1;
    }
}
